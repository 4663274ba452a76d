/// <summary>
/// The explicit numbers keep stored values the same if members are reordered.
/// </summary>
[System.Serializable] public enum ArrayType
{
	Float = 0,
	Int32 = 1,
	Bool = 2,
	String = 3,
	Vector2 = 4,
	Vector3 = 5,
	Quaternion = 6,
	Color = 7
}
