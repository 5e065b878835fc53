// Stand-in for the Unity UI Extensions package (HorizontalScrollSnap) and the ProceduralImage
// package: plain UI components that hold their state; nothing is drawn.
namespace UnityEngine.UI.Extensions
{
	// A paged horizontal scroll view; the album only keeps a reference to it.
	public class HorizontalScrollSnap : MonoBehaviour { }
}

namespace UnityEngine.UI.ProceduralImage
{
	// An Image with rounded corners drawn in code; its fill (fillAmount) is the Image's.
	public class ProceduralImage : Image { }
}
