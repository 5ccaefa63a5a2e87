// Stand-in for Stan's Assets Facebook wrapper (FB_Score): one score of a user in an app.
public class FB_Score
{
	public int value;
}
