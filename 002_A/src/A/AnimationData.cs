/*
 * Defines small animation data records: a keyframe holding a float value, a mode, a start/end
 * span, a channel and a time point, plus two structs that pair a name with a string value or with
 * an index and a float value. Keyframes sort by their time point alone through IComparable, so a
 * sorted list of them runs in time order whatever their channel or value. ToString joins start,
 * end, mode and value with the Separator resource.
 */
using System;
using System.Collections.Generic;
using SelbeZo.Data;
using AnimationKeyFrame = A.QC;
using Properties = SelbeZo.Properties;
namespace A {
    public sealed partial class QC : IComparable<AnimationKeyFrame> {
        private TimeSpan time;
        private float value;
        private AnimationMode mode;
        private TimeSpan startTime;
        private TimeSpan endTime;
        private int channel;
        /// <summary>
        /// Sets time to startTime, so a keyframe built this way sits at the start of its own span.
        /// </summary>
        public QC(float value, AnimationMode mode, TimeSpan startTime, TimeSpan endTime, int channel) {
            this.value = value;
            this.mode = mode;
            this.startTime = startTime;
            this.endTime = endTime;
            this.channel = channel;
            this.time = startTime;
        }
        /// <summary>
        /// Takes the time point separately; nothing checks that it lies between startTime and
        /// endTime.
        /// </summary>
        public QC(float value, AnimationMode mode, TimeSpan startTime, TimeSpan endTime, int channel, TimeSpan time) {
            this.value = value;
            this.mode = mode;
            this.startTime = startTime;
            this.endTime = endTime;
            this.channel = channel;
            this.time = time;
        }
        /// <summary>
        /// CompareTo reads only this value, so changing it on a keyframe already held in a sorted
        /// collection leaves that collection's order stale.
        /// </summary>
        public TimeSpan Time {
            get {
                return this.time;
            }
            set {
                this.time = value;
            }
        }
        public float Value {
            get {
                return this.value;
            }
            set {
                this.value = value;
            }
        }
        public AnimationMode Mode {
            get {
                return this.mode;
            }
            set {
                this.mode = value;
            }
        }
        public TimeSpan StartTime {
            get {
                return startTime;
            }
            set {
                startTime = value;
            }
        }
        public TimeSpan EndTime {
            get {
                return endTime;
            }
            set {
                endTime = value;
            }
        }
        public int Channel {
            get {
                return this.channel;
            }
            set {
                this.channel = value;
            }
        }
        /// <summary>
        /// Time and channel are left out, so two keyframes that differ only in those fields print
        /// the same text.
        /// </summary>
        public override string ToString() {
            return startTime.ToString() + Properties.Resources.Separator + endTime.ToString() + Properties.Resources.Separator + this.mode.ToString() + Properties.Resources.Separator + this.value.ToString();
        }
        /// <summary>
        /// Explicit implementation, reached only through IComparable&lt;QC&gt; (for example
        /// Comparer&lt;QC&gt;.Default in List.Sort); keyframes with equal Time compare as 0 even
        /// when channel or value differ.
        /// </summary>
        int IComparable<AnimationKeyFrame>.CompareTo(AnimationKeyFrame other) {
            return Comparer<TimeSpan>.Default.Compare(this.Time, other.Time);
        }
    }
    public partial struct VC {
        private string name;
        private string value;
        /// <summary>
        /// Name and value can only be set here, since both properties are read-only.
        /// </summary>
        public VC(string name, string value) {
            this.value = value;
            this.name = name;
        }
        public string Name {
            get {
                return this.name;
            }
        }
        public string Value {
            get {
                return this.value;
            }
        }
    }
    public partial struct EC {
        /// <summary>
        /// Index has no setter; Name and Value do, but because EC is a struct, setting them on a
        /// copy taken from a collection does not change the stored element.
        /// </summary>
        private int index;
        private string name;
        private float value;
        public EC(int index, string name, float value) {
            this.name = name;
            this.index = index;
            this.value = value;
        }
        public int Index {
            get {
                return this.index;
            }
        }
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        public float Value {
            get {
                return this.value;
            }
            set {
                this.value = value;
            }
        }
    }
}
