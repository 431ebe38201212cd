// 効果音の番号：SoundManager の SE リストの添字
public class SoundNumber
{
	public const int HohoButtun = 0;	// stage19Fall
	public const int Normal076 = 2;		// MoveIron
	public const int daixyaokaru1 = 3;	// 落雷
	public const int Normal009 = 4;		// pulling_back_a_chair
	public const int Normal064 = 5;		// Fire
	public const int normal137 = 6;		// takibi01
	public const int Normal128 = 7;		// 照明
	public const int Normal027 = 8;		// カーテン開ける
	public const int Kankaku = 9;		// End3Boy
	public const int Normal235 = 10;	// BloodBomb
	public const int Cut = 11;			// CutFall
	public const int keyuup = 12;		// UnLock
	public const int Normal276 = 13;	// QQ
	public const int Normal111 = 14;	// 紙を破る音
	public const int Normal049 = 15;	// BoxSomething
	public const int Normal036 = 16;	// ピアノ　ソ
	public const int Normal032 = 17;	// ピアノの音　ド
	public const int Iceiscream = 18;	// 女warai
	public const int Normal135 = 19;	// ガスコンロ
	public const int Normal161 = 20;	// ビリビリ感電
	public const int Normal116 = 21;	// 割れる音
	public const int Normal159 = 23;	// シャワーの音
	public const int Cat = 24;			// GetItem
	public const int Normal078 = 25;	// OpenOke
	public const int Normal034 = 26;	// 冷蔵庫開く
	public const int Normal084 = 27;	// PutOnJewel
	public const int Normal140 = 28;	// シャッター音
	public const int Normal196 = 29;	// se-045-humikiri
	public const int Normal146 = 30;	// ガタッ　音
	public const int Normal186 = 31;	// レコードのノイズ音
	public const int Arufabetto = 32;	// ねじ巻き音
	public const int Normal149 = 33;	// Glass
	public const int Normal174 = 35;	// Dig
	public const int Normal290 = 39;	// Noize1
	public const int daixyaokaru2 = 40;	// 雷ゴロゴロ
	public const int DocuDocu = 41;		// ナガレ血
	public const int SimoSimo = 42;		// kurodenwa2
	public const int Normal216 = 43;	// HandGlass
}
