// Stand-in for Photon Unity Networking (PhotonPlayer): a player; the server gives the ID on joining (-1 until then).
public class PhotonPlayer
{
	public PhotonPlayer(int id, string name)
	{
		ID = id;
		this.name = name;
	}
	public int ID { get; internal set; }
	public string name { get; set; }
	public override string ToString() { return "#" + ID + " '" + name + "'"; }
}
