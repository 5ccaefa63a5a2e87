// Stand-in for UnityEngine.Event (Unity engine): the event that OnGUI runs for; the player loop calls OnGUI once a
// frame, for its repaint.
namespace UnityEngine
{
	public class Event
	{
		static readonly Event s_Repaint = new Event { type = EventType.Repaint };

		public static Event current { get { return s_Repaint; } }
		public EventType type { get; private set; }
	}
}
