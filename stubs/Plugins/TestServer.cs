// Stand-in for the hint-ticket server and its client object (TestServer): not the server. It keeps the
// ticket balance here: it starts at 0, SubChip takes tickets when there are enough, and only a test's own
// call to Grant adds any. Each request answers one frame later.
using System.Collections;
using UnityEngine;

public class TestServer : MonoBehaviour
{
	public static TestServer ins;
	static int balance;

	/// <summary>The ticket count that the last answer gave.</summary>
	public int Chip;
	/// <summary>The last SubChip: 0 while pending, 1 too few tickets, 2 done.</summary>
	public int Res;
	public bool Loading;

	void Awake()
	{
		ins = this;
		DontDestroyOnLoad(gameObject);
		G.initFinishedPrefab++;
	}

	/// <summary>For tests only: the server adds tickets to the balance.</summary>
	public static void Grant(int tickets) { balance += tickets; }

	public IEnumerator Login()
	{
		Loading = true;
		yield return null;
		Chip = balance;
		Loading = false;
	}

	public IEnumerator SubChip(int tickets)
	{
		Res = 0;
		yield return null;
		if (balance < tickets)
		{
			Res = 1;
		}
		else
		{
			balance -= tickets;
			Res = 2;
		}
		Chip = balance;
	}
}
