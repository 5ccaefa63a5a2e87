// The host's part of the lobby screen (iGUICode_pelsalia on root2): which container holds which widget, as the handlers that
// switch the containers show it. 1 name, 2 create or join, 3 the room (4 seats, 5 chat, 6 car/track/laps/control, 12 own
// statistics), 7 server down, 8 LAN address, 9 reward entry, 10 new room, 11 room list, 13/14 banner reward.
public static class Lobby
{
	public const string Tree = "container1:label1 label2 label89 textfield2 button1 button3;container2:label87 button4 button5 button6 button24;" +
		"container3:label3 container4 container5 container6 container12 textfield1 button8 button9 button28 button11 button10 button7;" +
		"container4:image11 label16 image17 label138 label22 image12 label17 image18 label139 label23 image13 label18 image19 label140 label24 " +
		"image14 label19 image20 label141 label25 image15 label20 image21 label142 label26 image16 label21 image22 label143 label27;" +
		"container5:label29 label49 label30 label50 label31 label51 label32 label52 label33 label53 label34 label54 label35 label55 label36 label56 " +
		"label37 label57 label38 label58 label39 label59 label40 label60 label41 label61 label42 label62 label43 label63 label44 label64 " +
		"label45 label65 label46 label66 label47 label67 label48 label68;" +
		"container6:image27 image59 image28 image29 image60 label79 image30 image61 image31 image32 image62 label80 image37 label82 image38 image35 label81 image36;" +
		"container12:image26 label70 label77 label72 label71 label128;container7:label74 label75 button12;container8:textfield3 button13 button14;" +
		"container9:label91 button15 button27 button16;container10:textfield5 label94 button17 button18;" +
		"container11:image45 label100 label109 label118 image46 label101 label110 label119 image47 label102 label111 label120 " +
		"image48 label103 label112 label121 image49 label104 label113 label122 image50 label105 label114 label123 " +
		"image51 label106 label115 label124 image52 label107 label116 label125 image53 label108 label117 label126 label96 label127 button21 button22 button19 button23;" +
		"container13:button25;container14:textfield6 label136 button26 image57";
}
