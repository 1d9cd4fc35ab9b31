/*
 * Declares the callback signatures that GUIApp stores and forwards to for loading, adding,
 * inserting and removing hardware records, refreshing the list and opening help, plus enums for
 * entry validation states and grid column order.
 */
using System.Collections.Generic;

namespace VelnoRia
{
    public delegate bool OpenHelpDelegate(int iHelpID);
    /// <summary>
    /// The ref parameter lets the handler replace the caller's list, not only fill it.
    /// </summary>
    public delegate bool GetHardwareDBListDelegate(ref List<HardwareDBData> hardwareList);
    public delegate bool GetAddNewHardwareDBListDelegate(List<HardwareDBData> hardwareDBDataList);
    public delegate bool GetInsertHardwareDBListDelegate(List<HardwareDBData> hardwareDBDataList);
    public delegate bool GetRemoveHardwareDBListDelegate(List<HardwareDBData> hardwareDBDataList);
    public delegate void GetUpdateNewHardwareDBListDelegate();

    public enum EntryType { None, Blank, Error, Duplicate };

    /// <summary>
    /// Values run from 0 (HardwareName) to 10 (Remark) in declaration order.
    /// </summary>
    public enum ColumnIndex
    {
        HardwareName,
        HardwareType,
        HeadType,
        ThreadType,
        Thread,
        Diameter,
        Length,
        Material,
        PreferredStatus,
        PreferredHardware,
        Remark
    }
}
