// Stand-in for the Facebook SDK for Unity (Facebook namespace): the callback delegate type of FB calls.
namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}
