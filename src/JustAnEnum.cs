/// <summary>
/// Bit flags where each color owns one bit; All sets every bit.
/// </summary>
public enum JustAnEnum
{
	None = 0,
	Red = 1 << 0,	// 1
	Blue = 1 << 1,	// 2
	Orange = 1 << 2,	// 4
	Yellow = 1 << 3, // 8

	All = ~0,
	RedOrBlue = Red | Blue,
	AnythingButYellow = ~Yellow,
}
