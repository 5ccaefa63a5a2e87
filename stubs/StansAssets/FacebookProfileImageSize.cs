// Stand-in for Stan's Assets Facebook wrapper (FacebookProfileImageSize).
public enum FacebookProfileImageSize
{
	large, square
}
