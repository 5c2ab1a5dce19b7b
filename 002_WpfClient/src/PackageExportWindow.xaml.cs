/*
 * Window whose only button fills a PackageData object with fixed sample values and writes it as
 * XML to a file. The click handler builds the object, creates an XmlSerializer for its type, opens
 * the target path and serializes into it. FileMode.Create replaces any existing file, so each
 * click overwrites the previous output.
 */
using AndroidTool.ClientBusiness.Package;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;


namespace WpfClient {
    public sealed partial class PackageExportWindow : System.Windows.Window {
        
        public PackageExportWindow() {
            this.InitializeComponent();
        }
        
        private void ExportButton_Click(object sender, System.Windows.RoutedEventArgs e) {

             // Every field gets a literal so the serialized output shows each member.
             PackageData pd=new PackageData();
             pd.Author = "11";
             pd.Description = "22";
             // By default XmlSerializer writes no element for a null member, so ImageList is left
             // out of the output.
             pd.ImageList = null;
             pd.MD5 ="4";
             pd.PackageID =1;
             pd.PackageName ="33";
             pd.PackageStatus =EPackageStatus.Disable;
             pd.ShortDesc="55";
             pd.ShortVersion="66";
             pd.Size =1;
             pd.Url = "b";
             pd.Version =1;
             pd.VersionName ="1";


                XmlSerializer xs = new XmlSerializer(typeof(PackageData));
                Stream stream = new FileStream(@"E:\svn\Android_NEW\Android\Android_NEW\Resource\json\00e13d5a9b17e13e06cc21b07ea74574", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // The stream must be closed before the file can be opened for exclusive writing
                // elsewhere.
                xs.Serialize(stream, pd);
                stream.Close();
           


        }
    }
}
