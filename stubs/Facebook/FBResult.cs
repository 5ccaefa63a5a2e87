// Stand-in for the Facebook SDK for Unity (FBResult): the answer of a call, Error null on success.
public class FBResult
{
	public FBResult(string error)
	{
		Error = error;
	}
	public string Error { get; private set; }
}
