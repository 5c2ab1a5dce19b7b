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
             PackageData package=new PackageData();
             package.Author = "11";
             package.Description = "22";
             // By default XmlSerializer writes no element for a null member, so ImageList is left
             // out of the output.
             package.ImageList = null;
             package.MD5 ="4";
             package.PackageID =1;
             package.PackageName ="33";
             package.PackageStatus =EPackageStatus.Disable;
             package.ShortDesc="55";
             package.ShortVersion="66";
             package.Size =1;
             package.Url = "b";
             package.Version =1;
             package.VersionName ="1";


                XmlSerializer serializer = new XmlSerializer(typeof(PackageData));
                Stream stream = new FileStream(@"E:\svn\Android_NEW\Android\Android_NEW\Resource\json\00e13d5a9b17e13e06cc21b07ea74574", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // The stream must be closed before the file can be opened for exclusive writing
                // elsewhere.
                serializer.Serialize(stream, package);
                stream.Close();
           


        }
    }
}
