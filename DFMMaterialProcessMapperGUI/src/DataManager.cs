/*
 * Declares the shared types for the mapper GUI. The Process enum gives each manufacturing process
 * a display name through a Description attribute. Two small enums name message kinds and
 * validation kinds. Three delegate signatures describe delete, insert and open-help callbacks that
 * each return a bool.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Interop;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DFMMaterialProcessMapperGUI
{
    [Flags]
    public enum Process : int
    {
        /// <summary>
        /// Members get implicit values in declaration order, starting at 0 here, so inserting or
        /// reordering members shifts the numbers of the later ones.
        /// </summary>
        [Description("Additive Manufacturing")]
        PROCESS_ADD_MANF,
        [Description("Assembly")]
        PROCESS_ASM,
        [Description("Blow Molding")]
        PROCESS_BLOW_MOLD,
        [Description("Casting")]
        PROCESS_CAST,
        [Description("Die Casting")]
        PROCESS_DIE_CASTING,
        [Description("Drilling")]
        PROCESS_DRILLING,
        [Description("Extrusion")]
        PROCESS_EXTRUSION,
        [Description("Forging")]
        PROCESS_FORGING,
        [Description("General")]
        PROCESS_GENERAL,
        [Description("Injection Molding")]
        PROCESS_IM,
        [Description("Investment Casting")]
        PROCESS_INVESTMENT_CASTING,
        [Description("Prismatic Mill")]
        PROCESS_PRISMATIC_MILL,
        [Description("Rotational Molding")]
        PROCESS_ROTATIONAL_MOLDING,
        [Description("Sand Casting")]
        PROCESS_SAND_CASTING,
        [Description("Sheet Metal")]
        PROCESS_SM,
        [Description("Thermoforming")]
        PROCESS_THERMOFORMING,
        [Description("Tolerance Rule")]
        PROCESS_TOL_RULE,
        [Description("Tubing")]
        PROCESS_TUBING,
        [Description("Turn")]
        PROCESS_TURN,
        [Description("Welding")]
        PROCESS_WELD
    };

    /// <summary>
    /// By declaration order, Information is 0 and Error is 1.
    /// </summary>
    public enum MessageType
    {
        Information,
        Error
    }

    public enum ValidationType
    {
        Mandatory,
        Duplicate
    }

    /// <summary>
    /// Protype: Delegate for Delete Event Handler
    /// </summary>
    /// <param name="selecteditemfromlist"></param>
    /// <returns></returns>
    public delegate bool DeleteDataToDataBaseDelegate(List<List<string>> selecteditemfromlist);

    /// <summary>
    /// Protype: Delegate for open help website
    /// </summary>
    /// <param name="iHelpID"></param>
    /// <returns></returns>
    public delegate bool OpenHelpDelegate(int iHelpID);

    /// <summary>
    /// Protype: Delegate for Insert Event Handler
    /// </summary>
    /// <param name="inMaterialInfo"></param>
    /// <returns></returns>
    public delegate bool InsertDataToDataBaseDelegate(ObservableCollection<MaterialInfo> inMaterialInfo);
}
