// Stand-in for Stan's Assets Facebook wrapper (FBPostResult): the answer of a post.
public class FBPostResult
{
	public FBPostResult(bool succeeded, string postId)
	{
		IsSucceeded = succeeded;
		PostId = postId;
	}
	public bool IsSucceeded { get; private set; }
	public string PostId { get; private set; }
}
