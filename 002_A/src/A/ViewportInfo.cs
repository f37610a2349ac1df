/*
 * Carries one viewport's state as independent settable values alongside two integer lists. No
 * member reads or updates another, so keeping the values consistent with each other, such as Count
 * against the list lengths, falls to callers.
 */
using System;
using System.Collections.Generic;

using SelbeZo.Data;

namespace A
{
    public sealed class ViewportInfo
    {
        /// <summary>
        /// Both lists are created with the object and have no setters, so callers change their
        /// contents in place and the same instances last for the object's lifetime.
        /// </summary>
        private List<int> m_primaryItems = new List<int>();
        private List<int> m_secondaryItems = new List<int>();
        /// <summary>
        /// Defaults to IntPtr.Zero; the class only stores the handle and never opens or releases
        /// it.
        /// </summary>
        private IntPtr m_handle;
        private int m_count;

        /// <summary>
        /// Each index slot starts at -1, which lies outside any list range, so an unset slot can be
        /// told apart from a real index 0.
        /// </summary>
        private int m_firstIndex = -1;
        private int m_secondIndex = -1;
        private int m_thirdIndex = -1;
        private int m_fourthIndex = -1;
        private int m_fifthIndex = -1;
        private int m_sixthIndex = -1;
        private bool m_isActive;

        public ViewportInfo()
        {
        }

        public List<int> PrimaryItems
        {
            get { return this.m_primaryItems; }
        }

        public List<int> SecondaryItems
        {
            get { return this.m_secondaryItems; }
        }

        public int FirstIndex
        {
            get { return this.m_firstIndex; }
            set { this.m_firstIndex = value; }
        }

        public int SecondIndex
        {
            get { return this.m_secondIndex; }
            set { this.m_secondIndex = value; }
        }

        public int ThirdIndex
        {
            get { return this.m_thirdIndex; }
            set { this.m_thirdIndex = value; }
        }

        public int FourthIndex
        {
            get { return this.m_fourthIndex; }
            set { this.m_fourthIndex = value; }
        }

        public int FifthIndex
        {
            get { return this.m_fifthIndex; }
            set { this.m_fifthIndex = value; }
        }

        public int SixthIndex
        {
            get { return this.m_sixthIndex; }
            set { this.m_sixthIndex = value; }
        }

        public IntPtr Handle
        {
            get { return this.m_handle; }
            set { this.m_handle = value; }
        }

        public int Count
        {
            get { return this.m_count; }
            set { this.m_count = value; }
        }

        public bool IsActive
        {
            get { return this.m_isActive; }
            set { this.m_isActive = value; }
        }

        private System.Drawing.Size m_sourceSize;
        private System.Drawing.Size m_targetSize;

        /// <summary>
        /// Size is a struct, so the getter returns a copy; setting Width on SourceSize directly
        /// does not compile, and a changed size must be assigned whole.
        /// </summary>
        public System.Drawing.Size SourceSize
        {
            get { return m_sourceSize; }
            set { m_sourceSize = value; }
        }

        public System.Drawing.Size TargetSize
        {
            get { return m_targetSize; }
            set { m_targetSize = value; }
        }
    }
}
