// Stand-in for Unity 4's UI module, which is not rebuilt here: the raycaster's blocking setting only.
namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour
    {
        public enum BlockingObjects
        {
            None = 0,
            TwoD = 1,
            ThreeD = 2,
            All = 3,
        }

        public BlockingObjects blockingObjects = BlockingObjects.None;
    }
}
