// Stand-in for Stan's Assets Facebook wrapper (FBAppRequestResult): the answer of an app request.
public class FBAppRequestResult
{
	public FBAppRequestResult(bool succeeded) { IsSucceeded = succeeded; }
	public bool IsSucceeded { get; private set; }
}
