// 状態変化の完了フラグ（列10）。1..99 はアイテムの獲得なので、その外の値
public enum ChangeStateRoutineType
{
	next = 100,		// ステージクリア
	retry = 101,	// ゲームオーバー
}
