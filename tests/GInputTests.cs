using UnityEngine;
using Xunit;

public class GInputTests
{
	public GInputTests() { Fresh.Reset(); }

	[Fact]
	public void GravityIsReachedOnTheSelectedAxesInTheSameDirection()
	{
		Input.acceleration = new Vector3(0.6f, -0.7f, 0.1f);
		G.InputAccel();
		// With acceleration (0.6, -0.7, 0.1), the last argument picks the axes as the asserts
		// show: 1 checks x, so 0.5 is reached but 0.8 is not; 2 checks y only, so -0.5 passes,
		// +0.5 fails on sign, and x 0.9 is ignored; 7 checks all three, so z 0.3 fails while 0.1
		// passes.
		Assert.True(G.isInputGravity(0.5f, 0f, 0f, 1));
		Assert.False(G.isInputGravity(0.8f, 0f, 0f, 1));
		Assert.True(G.isInputGravity(0f, -0.5f, 0f, 2));
		Assert.False(G.isInputGravity(0f, 0.5f, 0f, 2));
		Assert.True(G.isInputGravity(0.9f, -0.5f, 0f, 2));
		Assert.False(G.isInputGravity(0.5f, -0.5f, 0.3f, 7));
		Assert.True(G.isInputGravity(0.5f, -0.5f, 0.1f, 7));
	}

	/// <summary>
	/// The offset puts each 200×200 box's centre at (100, -100), so boxes made here overlap and
	/// differ only in z.
	/// </summary>
	static BoxCollider2D Box(string name, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0f, 0f, z);
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(200f, 200f);
		box.offset = new Vector2(100f, -100f);
		return box;
	}

	[Fact]
	public void JudgeHitFindsTheNearestColliderOnlyOnTheFrameATouchBegins()
	{
		GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.transform.position = new Vector3(240f, -400f, -50f);
		Camera cam = go.AddComponent<Camera>();
		cam.orthographicSize = 400f;
		Box("back", -1f);
		BoxCollider2D front = Box("front", -5f);
		Box("elsewhere", -9f).offset = new Vector2(300f, -100f);

		// World point (100, -100) lies inside "back" and "front" but not "elsewhere", which spans
		// x 200 to 400; "front" at z -5 is nearer the camera at -50 than "back" at -1.
		Input.mousePosition = cam.WorldToScreenPoint(new Vector3(100f, -100f, 0f));
		Input.touching = true;
		Engine.Step();
		Assert.Equal("front", G.JudgeHit().collider.name);
		// The touch is still held on this frame, so no new hit is reported.
		Engine.Step();
		Assert.False(G.JudgeHit());

		// Releasing and pressing again makes a new first frame of a touch; with "front" disabled,
		// "back" is the one found.
		front.enabled = false;
		Input.touching = false;
		Engine.Step();
		Input.touching = true;
		Engine.Step();
		Assert.Equal("back", G.JudgeHit().collider.name);
	}

	[Fact]
	public void InputSlideGivesTheMovementSinceTheLastFrameWhileTheTouchIsHeld()
	{
		Input.mousePosition = new Vector3(100f, 100f, 0f);
		Input.touching = true;
		Engine.Step();
		// On the first held frame there is no earlier position, so dx is 0.
		G.InputSlide();
		Assert.Equal(0f, G.dx);

		Input.mousePosition = new Vector3(130f, 90f, 0f);
		// A move from (100,100) to (130,90) gives dx 30 and dy -10.
		Engine.Step();
		G.InputSlide();
		Assert.Equal(30f, G.dx);
		Assert.Equal(-10f, G.dy);

		Engine.Step();
		G.InputSlide();
		Assert.Equal(0f, G.dx);

		Input.mousePosition = new Vector3(300f, 300f, 0f);
		// Once released, even a jump to (300,300) gives no movement.
		Input.touching = false;
		Engine.Step();
		G.InputSlide();
		Assert.Equal(0f, G.dx);
		Assert.Equal(0f, G.dy);
	}
}
