// Stand-in for Stan's Assets status bar (SA_StatusBar): holds the last status text.
public class SA_StatusBar
{
	public static string text { get; set; }
}
