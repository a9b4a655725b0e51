// Declarations only: the Nirvana types that DelegateFactory binds Lua functions to.
using UnityEngine.EventSystems;

namespace Nirvana
{
    public delegate void SignalDelegate(object arg);

    public class AssetBundleFileInfo
    {
    }

    public class AssetManager
    {
        /// <summary>
        /// The two byte counts are long, so totals above int.MaxValue (about 2 GB) fit; the two
        /// item counts stay int.
        /// </summary>
        public delegate void UpdateDelegate(int finished, int total, long downloadedBytes, long totalBytes);
    }

    public class EventTriggerListener
    {
        public delegate void PointerEventDelegate(PointerEventData eventData);

        /// <summary>
        /// PointerEventData and AxisEventData both derive from BaseEventData, yet these three
        /// delegate types still can't be converted into one another.
        /// </summary>
        public delegate void BaseEventDelegate(BaseEventData eventData);

        public delegate void AxisEventDelegate(AxisEventData eventData);
    }
}
