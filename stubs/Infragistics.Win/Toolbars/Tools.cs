// Stand-in for the Infragistics control library: toolbar tools, their shared and instance settings, and tool collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum ToolbarStyle { Default, Office2003 }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class ToolClickEventArgs : ToolEventArgs { public ToolClickEventArgs(ToolBase tool) : base(tool) { } }
    public class ToolDropdownEventArgs : ToolEventArgs { public ToolDropdownEventArgs(ToolBase tool) : base(tool) { } }
    public class BeforeToolDropdownEventArgs : ToolEventArgs { public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool) { } }

    // Settings shared by every instance of a tool key (held by the root tool).
    public class SharedProps : SubObjectBase
    {
        readonly ToolBase owner;
        string caption;
        bool enabled = true, visible = true;
        Shortcut shortcut;

        internal SharedProps(ToolBase owner)
        {
            this.owner = owner;
            AppearancesSmall = new AppearancesHolder();
            AppearancesLarge = new AppearancesHolder();
            AppearancesSmall.Changed += (s, e) => owner.Changed();
            AppearancesLarge.Changed += (s, e) => owner.Changed();
        }

        public string Caption { get { return caption; } set { caption = value; owner.Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; owner.Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; owner.Changed(); } }
        public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; owner.Changed(); } }
        public AppearancesHolder AppearancesSmall { get; private set; }
        public AppearancesHolder AppearancesLarge { get; private set; }
        public ToolInstancesCollection ToolInstances { get { return new ToolInstancesCollection(owner); } }
    }

    // Settings of one placement of a tool.
    public class InstanceProps : SubObjectBase
    {
        readonly ToolBase owner;
        DefaultableBoolean visible;
        bool firstInGroup;
        internal InstanceProps(ToolBase owner) { this.owner = owner; }
        public DefaultableBoolean Visible { get { return visible; } set { visible = value; owner.Changed(); } }
        public bool IsFirstInGroup { get { return firstInGroup; } set { firstInGroup = value; owner.Changed(); } }
    }

    public class ToolInstancesCollection
    {
        readonly ToolBase tool;
        internal ToolInstancesCollection(ToolBase tool) { this.tool = tool; }
        public ToolEnumerator GetEnumerator()
        {
            var m = tool.Manager;
            return new ToolEnumerator(m == null ? new List<ToolBase> { tool } : m.Instances(tool.Key));
        }
    }

    public class ToolEnumerator
    {
        readonly List<ToolBase> list;
        int index = -1;
        internal ToolEnumerator(List<ToolBase> list) { this.list = list; }
        public ToolBase Current { get { return list[index]; } }
        public bool MoveNext() { return ++index < list.Count; }
    }

    public abstract class ToolBase : SubObjectBase, IDisposable
    {
        SharedProps shared;

        protected ToolBase(string key)
        {
            Key = key;
            shared = new SharedProps(this);
            InstanceProps = new InstanceProps(this);
        }

        internal ToolsCollection Collection;
        public string Key { get; private set; }
        public InstanceProps InstanceProps { get; private set; }
        public SharedProps SharedProps { get { return Root.shared; } }
        public SharedProps SharedPropsInternal { get { return SharedProps; } }
        public bool VisibleResolved { get { return SharedProps.Visible && InstanceProps.Visible != DefaultableBoolean.False; } }
        public event ToolClickEventHandler ToolClick;

        internal UltraToolbarsManager Manager { get { return Collection == null ? null : Collection.Manager; } }

        // The tool of the same key in the manager's root collection, whose settings all instances share.
        internal ToolBase Root
        {
            get
            {
                var m = Manager;
                if (m == null || Collection == m.Tools) return this;
                int i = m.Tools.IndexOf(Key);
                return i < 0 ? this : m.Tools[i];
            }
        }

        internal void Changed() { Manager?.SyncItems(Key); }
        internal void RaiseToolClick(ToolClickEventArgs e) { ToolClick?.Invoke(this, e); }
        // An instance holds the one SharedProps object of its key, which it keeps once its root is removed.
        internal ToolBase CreateInstance() { var t = (ToolBase)Activator.CreateInstance(GetType(), Key); t.shared = SharedProps; return t; }

        public void Dispose() { Collection = null; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ToolBase
    {
        bool isChecked;
        public StateButtonTool(string key) : base(key) { }

        // Shared by all instances; a change raises ToolClick as a click does.
        public bool Checked
        {
            get { return (Root as StateButtonTool ?? this).isChecked; }
            set
            {
                var root = Root as StateButtonTool ?? this;
                if (root.isChecked == value) return;
                root.isChecked = value;
                var m = Manager;
                if (m == null) RaiseToolClick(new ToolClickEventArgs(this));
                else { m.SyncItems(Key); m.RaiseToolClick(this); }
            }
        }
    }

    public class PopupMenuTool : ToolBase
    {
        readonly ToolsCollection tools;
        public PopupMenuTool(string key) : base(key) { tools = new ToolsCollection(this, null); }

        // Instances show the tools of the root menu.
        public ToolsCollection Tools { get { var r = Root as PopupMenuTool; return r == null ? tools : r.tools; } }
    }

    // Tools of a menu or toolbar; a tool already placed elsewhere is added as a new instance of its key.
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        protected readonly List<ToolBase> list = new List<ToolBase>();
        readonly object owner;

        internal ToolsCollection(ToolBase ownerTool, UltraToolbar ownerToolbar) { owner = (object)ownerTool ?? ownerToolbar; }
        internal ToolsCollection(UltraToolbarsManager manager) { owner = manager; }

        internal UltraToolbarsManager Manager
        {
            get
            {
                var m = owner as UltraToolbarsManager;
                if (m != null) return m;
                var t = owner as ToolBase;
                return t != null ? t.Manager : ((UltraToolbar)owner).Manager;
            }
        }

        public int Count { get { return list.Count; } }
        public ToolBase this[int index] { get { return list[index]; } }
        public ToolBase this[string key]
        {
            get
            {
                int i = IndexOf(key);
                if (i < 0) throw new KeyNotFoundException("No tool with the key '" + key + "'.");
                return list[i];
            }
        }

        public int IndexOf(string key) { return list.FindIndex(t => t.Key == key); }

        public virtual int Add(ToolBase tool)
        {
            if (tool.Collection != null) tool = tool.CreateInstance();
            return Put(tool);
        }

        protected int Put(ToolBase tool)
        {
            tool.Collection = this;
            list.Add(tool);
            Manager?.StructureChanged();
            return list.Count - 1;
        }

        public void AddRange(ToolBase[] tools) { foreach (ToolBase t in tools) Add(t); }
        public void Remove(ToolBase tool) { int i = IndexOf(tool.Key); if (i >= 0) RemoveAt(i); }

        public virtual void RemoveAt(int index)
        {
            list[index].Collection = null;
            list.RemoveAt(index);
            Manager?.StructureChanged();
        }

        public void Clear() { while (list.Count > 0) RemoveAt(list.Count - 1); }

        public IEnumerator<ToolBase> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    // The manager's own tools: one per key; removing one removes all its instances.
    public class RootToolsCollection : ToolsCollection
    {
        internal RootToolsCollection(UltraToolbarsManager manager) : base(manager) { }

        public override int Add(ToolBase tool)
        {
            if (IndexOf(tool.Key) >= 0) throw new ArgumentException("A tool with the key '" + tool.Key + "' already exists.");
            return Put(tool);
        }

        public override void RemoveAt(int index)
        {
            var m = Manager;
            string key = list[index].Key;
            foreach (ToolBase t in m.Instances(key))
                if (t.Collection != null && t.Collection != this) t.Collection.Remove(t);
            base.RemoveAt(index);
        }
    }

    public class UltraToolbar
    {
        public UltraToolbar(string key) { Key = key; Tools = new ToolsCollection(null, this); }
        internal UltraToolbarsManager Manager;
        public string Key { get; private set; }
        public DockedPosition DockedPosition { get; set; }
        public ToolsCollection Tools { get; private set; }
    }

    public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
    {
        readonly List<UltraToolbar> list = new List<UltraToolbar>();
        readonly UltraToolbarsManager manager;
        internal UltraToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        public UltraToolbar this[string key] { get { return list.Find(t => t.Key == key); } }

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar t in toolbars) { t.Manager = manager; list.Add(t); }
            manager.StructureChanged();
        }

        public IEnumerator<UltraToolbar> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class MenuSettings : SubObjectBase
    {
        public Appearance HotTrackAppearance { get; set; }
        public Appearance IconAreaAppearance { get; set; }
        public Appearance SideStripAppearance { get; set; }
    }
}
