using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Windows;
using System.Windows.Interop;
using System.Xml.Serialization;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Define serialize data for save and recovery.
    /// </summary>
    [Serializable]
    public class ASMWindowState
    {
        /// <summary>
        /// Window infomation of ASM300 Main window.
        /// </summary>
        public WindowStateInfo MasterWindowInfo { get; set; }

        /// <summary>
        /// Window infomation of ASM300 child window's.
        /// </summary>
        public List<WindowStateInfo> ChildWindows { get; set; }

        /// <summary>
        /// Window infomation of ASM300 Face Matching window.
        /// </summary>
        public WindowStateInfo FaceWindowInfo { get; set; }

        /// <summary>
        /// Window infomation of ASM300 NW Disp window.
        /// </summary>
        public WindowStateInfo ReportingWindowInfo { get; set; }
    }

    /// <summary>
    /// Define serialize data of each window.
    /// </summary>
    [Serializable]
    public class WindowStateInfo
    {
        /// <summary>
        /// Top possition of window.
        /// </summary>
        public double Top { get; set; }

        /// <summary>
        /// Left possition of window.
        /// </summary>
        public double Left { get; set; }

        /// <summary>
        /// Width size of window.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Height size of window.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Window status of window.
        /// </summary>
        public int WindowStatus { get; set; }

        /// <summary>
        /// Window mode of window.
        /// </summary>
        public bool FullscreenMode { get; set; }

        /// <summary>
        /// Tab data of Main window, ASM300 Face Match window.
        /// </summary>
        [XmlArrayItem("Tab")]
        public List<TabStateInfo> Tabs { get; set; }

        /// <summary>
        /// Scale of the window.
        /// </summary>
        public double Scale { get; set; } = 1;
    }

    /// <summary>
    /// Define serialize data of tab.
    /// </summary>
    [Serializable]
    public class TabStateInfo
    {
        /// <summary>
        /// Tab Name of tab.
        /// </summary>
        public string Tab { get; set; }

        /// <summary>
        /// true/false of the tab
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Tab Id of tab.
        /// </summary>
        public int TabId { get; set; }

        /// <summary>
        /// Plugin Name of tab.
        /// </summary>
        public string Plugin { get; set; }

        /// <summary>
        /// Vendor Name of tab
        /// </summary>
        public string Vendor { get; set; }
    }
}
