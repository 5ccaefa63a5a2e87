namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}
