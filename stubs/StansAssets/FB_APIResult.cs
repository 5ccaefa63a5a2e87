// Stand-in for Stan's Assets Facebook wrapper (FB_APIResult): the answer of a score call.
public class FB_APIResult
{
	public bool IsSucceeded { get; private set; }
	public string responce { get; private set; }
}
