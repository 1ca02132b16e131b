/*
 * Serves as the base for build-designer items that can be written and read back. It holds a name
 * and a format version number. Serialize writes them to a writer and Deserialize reads them from a
 * reader. Subclasses can also record name/value reference pairs in a list that is created lazily
 * and read back internally. Clear discards that list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildBase : IFRSerializable
    {
        /// <summary>
        /// The constructor sets this to 1, and Serialize writes it only when it is above 1, so 1
        /// acts as the default when the attribute is absent.
        /// </summary>
        int  _xMLVersion;

        string  _name;
        List<BuildBase.RefInfo> _refInfos;

        [System.ComponentModel.Browsable(false)]
        public int XMLVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _xMLVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _xMLVersion = value;
            }
        }
        public virtual string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _name = value;
            }
        }
        public virtual string DisplayClassName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Defaults to the runtime type name; subclasses may override it to show a
                // different label.
                return ClassName;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string ClassName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses the runtime type, so an instance of a subclass reports the subclass name
                // rather than BuildBase.
                return this.GetType().Name;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Serialize(FRWriter writer)
        {
            writer.ItemName = ClassName;
            writer.WriteStr("Name", Name);
            // Version 1 is omitted from output; for example, version 2 writes XMLVersion=2, while
            // version 1 writes only the name.
            if (XMLVersion > 1)
            {
                writer.WriteInt("XMLVersion", XMLVersion);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Deserialize(FRReader reader)
        {
            Name = reader.ReadStr("Name");
            // If the attribute is missing, the method returns early and XMLVersion keeps its
            // current value, which is 1 on a freshly constructed object.
            int? num = reader.ReadInt2("XMLVersion");
            if (num == null)
            {
                return;
            }
            XMLVersion = num.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DeserializeReference(string name, object refObject)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddRefInfo(string name, string value)
        {
            // The list is created on the first add, so GetRefInfos returns null before any add and
            // after Clear.
            if (_refInfos == null)
            {
                _refInfos = new List<BuildBase.RefInfo>();
            }
            // Duplicate names are not checked; each call appends one entry in call order.
            _refInfos.Add(new BuildBase.RefInfo(name, value));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Clear()
        {
            _refInfos = null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<BuildBase.RefInfo> GetRefInfos()
        {
            // Returns the live list itself, not a copy, and may return null.
            return _refInfos;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuildBase()
        {
            Initialize();
            _xMLVersion = 1;
            _name = "";
            evj(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            Support.StartupHelper.maj();
        }

        internal partial class RefInfo
        {
            public object Name2;
            public object Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public RefInfo(string name, string value)
            {
                InitializeRefInfo();
                evn(this);
                // The fields are typed object even though the constructor takes strings.
                Name2 = name;
                Value = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRefInfo()
            {
                Support.StartupHelper.maj();
            }
        }
    }
}
