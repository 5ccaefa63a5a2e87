// Namespaces that src/ only imports (using directives); nothing in them is used. An empty namespace
// is not written into an assembly, so each holds one internal marker type.
namespace GaugeWP { class Marker { } }
namespace DLL_Game_Map { class Marker { } }
namespace Prime31 { class Marker { } }
namespace GoogleAds { class Marker { } }
namespace GoogleMobileAds { class Marker { } }
namespace GoogleMobileAds.Api { class Marker { } }
namespace iGUI.Styles { class Marker { } }
namespace UnityEngine.Advertisements { class Marker { } }
namespace Facebook.MiniJSON { class Marker { } }
