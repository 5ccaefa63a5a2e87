// The host's part of the lobby screen (iGUICode_pelsalia on root2): which container holds which widget.
public static class Lobby
{
	public const string Tree = "container1:button1;container2:button4 button5 button6 button24;container8:button14;container9:button16;" +
		"container10:button17 button18;container11:button19 button23;container13:button25;container14:button26 image57";
}
