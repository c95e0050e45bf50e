// Stand-in for DevExpress (DevExpress.XtraNavBar), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Control
    {
        public NavBarGroupCollection Groups { get; set; }
        public NavBarItemCollection Items { get; set; }
        public NavBarGroup ActiveGroup { get; set; }
        public BaseViewInfoRegistrator View { get; set; }
        public void BeginUpdate() { throw new NotImplementedException(); }
        public void EndUpdate() { throw new NotImplementedException(); }
    }

    public class NavBarGroup
    {
        public string Caption { get; set; }
        public bool Expanded { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public NavBarItemLinkCollection ItemLinks { get; set; }
    }

    public class NavBarGroupCollection
    {
        public void Clear() { throw new NotImplementedException(); }
        public void Add(NavBarGroup group) { throw new NotImplementedException(); }
    }

    public enum NavBarGroupStyle { SmallIconsText }

    public class NavBarItem
    {
        public AppearanceObject Appearance { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public Image SmallImage { get; set; }
        public bool Enabled { get; set; }
        public event NavBarLinkEventHandler LinkClicked;
    }

    public class NavBarItemCollection
    {
        public void Clear() { throw new NotImplementedException(); }
        public void Add(NavBarItem item) { throw new NotImplementedException(); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { }
    }

    public class NavBarItemLinkCollection
    {
        public int Count { get; set; }
        public void Add(NavBarItemLink link) { throw new NotImplementedException(); }
    }

    public class NavBarLinkEventArgs : System.EventArgs
    {
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

}
