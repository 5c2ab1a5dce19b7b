using System;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace ExtractSBF
{
    class SBFZipEntry : ZipEntry
    {
        private FileAction action;
        public SBFZipEntry(string name)
            :
            base(name)
        { }

        public SBFZipEntry(ZipEntry e)
            : base(e)
        {

        }

        public SBFZipEntry(SBFZipEntry e)
            : this((ZipEntry)e)
        {
            action = e.action;
        }
    }

	partial class SBFZipFile:ZipFile,IEnumerable<SBFZipEntry>
	{
		private WeakReference m_reference;
		private SBFZipEntry m_entry;
		private bool m_flag1;
		private bool m_flag2;
	
		#region Construct
		public SBFZipFile(Stream e):base(e)
		{}
		public SBFZipFile(FileStream e):base(e)
		{}
		public SBFZipFile(FileInfo e):base(e.FullName)
		{

		}
		#endregion

		public new IEnumerator<SBFZipEntry> GetEnumerator()
		{
			IEnumerator entries = ((ZipFile)this).GetEnumerator();
			while (entries.MoveNext())
			{
				yield return new OwnedZipEntry(this, (ZipEntry)entries.Current);
			}
		}

		private class OwnedZipEntry : SBFZipEntry
		{
			private SBFZipFile m_owner;
			public OwnedZipEntry(SBFZipFile owner, ZipEntry e) : base(e)
			{
				m_owner = owner;
			}
		}
	}
}
