// Stand-in for the Facebook SDK for Unity (FBResult): the answer of a call, Error null on success.
public class FBResult
{
	public FBResult(string error, string text)
	{
		Error = error;
		Text = text;
	}
	public string Error { get; private set; }
	public string Text { get; private set; }
}
