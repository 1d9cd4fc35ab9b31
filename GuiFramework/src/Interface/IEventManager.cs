using System;
using GuiFramework.RefDefinitions;

namespace GUI.Interface
{
    /// <summary>
    /// Holds the host's callbacks, one delegate per hint type, and calls the one registered for a
    /// hint.
    /// </summary>
    public interface IEventManager
    {
        object InvokeCallBack(nuint docID, IHint hint, params object[] hintData);
        void SetDelegate(HintType hintType, Delegate callBack);
        Delegate GetDelegate(HintType hintType);
    }
}
