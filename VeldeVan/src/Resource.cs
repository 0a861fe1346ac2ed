/*
 * Loads resources embedded in the executing assembly; "VeldeVan" and "saturnmap.jpg" give
 * "VeldeVan.saturnmap.jpg".
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace VeldeVan
{
	public class Resource
	{
		public static Bitmap GetRsourceImage(string NameSpace, string ImageName)
		{
			return new Bitmap(Resource.GetRsourceStream(NameSpace + "." + ImageName));
		}
		public static Stream GetRsourceCsv(string NameSpace, string ImageName)
		{
			return Resource.GetRsourceStream(NameSpace + "." + ImageName);
		}
		/// <param name="ResourceName">アセンブリ名.リソースファイル名</param>
		public static Stream GetRsourceStream(string ResourceName)
		{
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// GetManifestResourceStream returns null when no resource matches the name.
			Stream myStream = myAssembly.GetManifestResourceStream(ResourceName);
			return myStream;
		}
	}
}
