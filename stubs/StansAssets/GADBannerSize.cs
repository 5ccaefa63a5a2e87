// Stand-in for Stan's Assets Google Mobile Ad (GADBannerSize).
public enum GADBannerSize
{
	SMART_BANNER
}
