/*
 * Finds demo resources and data for the running application: pack URIs and images, embedded text
 * for XAML and code listings, data streams, and database tables loaded through OLE DB. Embedded
 * names are built from the entry assembly or this assembly, while files on disk are found by
 * probing a named folder at the entry assembly's directory and at each parent above it. Whether
 * listings are C# or VB is decided once from the entry assembly's resource names and cached in a
 * static field that later calls reuse.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.Core;
using System.Windows.Interop;

namespace DevExpress.Xpf.DemoBase {
	public static class DataHelper {
		/// <summary>
		/// Null until IsCSLanguage first runs, then holds its answer for the rest of the process.
		/// </summary>
		static bool? isCSLanguageCore;
		public static System.Uri GetDemoFileUri(string filePath) {
			return new System.Uri("pack://application:,,," + filePath);
		}
		/// <summary>
		/// Any failure while building the bitmap is swallowed and turns into a null result.
		/// </summary>
		public static ImageSource GetImage(string imagePath) {
			System.Uri uri = GetDemoFileUri(imagePath);
			try {
				return new BitmapImage(uri);
			}
			catch { }
			return null;
		}
		public static ImageSource GetDemoBaseImage(string imagePath) {
			System.Uri uri = (System.Uri)new DemoBaseResourceExtension(imagePath).ProvideValue(null);
			try {
				return new BitmapImage(uri);
			}
			catch { }
			return null;
		}
		/// <summary>
		/// True when any manifest resource name of the entry assembly ends in ".cs"; with no entry
		/// assembly, or no such name, it stays false.
		/// </summary>
		public static bool IsCSLanguage {
			get {
				if(isCSLanguageCore == null) {
					isCSLanguageCore = false;
					Assembly asm = Assembly.GetEntryAssembly();
					if(asm != null) {
						string[] resource = asm.GetManifestResourceNames();
						foreach(string res in resource)
							if(res.EndsWith(".cs"))
								isCSLanguageCore = true;
					}
				}
				return isCSLanguageCore.Value;
			}
		}
		/// <summary>
		/// With C# listings the path is a namespace prefix, so "App.Data.XAML" and "Grid.xaml" give
		/// "App.Data.XAML.Grid.xaml"; otherwise the bare "Grid.xaml" is used.
		/// </summary>
		public static string GetPathToResource(string pathToFile, string fileName) {
			if(!IsCSLanguage)
				return fileName;
			return pathToFile + "." + fileName;
		}
		public static Stream GetDataStreamFromResources(string filename) {
			return GetDataStreamFromResources(filename, true);
		}
		/// <summary>
		/// Resources live under the fixed prefix in this assembly; zipped data adds a ".zip" suffix
		/// to the name and is decompressed with GZipStream as it is read.
		/// </summary>
		public static Stream GetDataStreamFromResources(string filename, bool zipped) {
			Assembly assembly = Assembly.GetExecutingAssembly();
			System.IO.Stream stream = assembly.GetManifestResourceStream("DevExpress.Xpf.DemoBase.Data." + filename + (zipped ? ".zip" : string.Empty));
			if(!zipped) {
				return stream;
			}
			return new GZipStream(stream, CompressionMode.Decompress);
		}
		/// <summary>
		/// A browser-hosted application reads the zipped embedded copy; otherwise the file is
		/// located on disk and opened read-only.
		/// </summary>
		public static Stream GetDataStream(string filename) {
			if(BrowserInteropHelper.IsBrowserHosted)
				return GetDataStreamFromResources(filename);
			return File.Open(FindDataFile(filename), FileMode.Open, FileAccess.Read);
		}
		public static string GetXamlText(string moduleName) {
			return GetModuleText(moduleName, ".Data.XAML", ".xaml");
		}
		public static string GetCodeText(string moduleName) {
			if(IsCSLanguage)
				return GetModuleText(moduleName, ".Data.Code", ".xaml.cs");
			return GetModuleText(moduleName, ".Data.Code", ".xaml.vb");
		}
		/// <summary>
		/// Looks first under the application's namespace, then under the entry assembly's simple
		/// name taken before the first comma of FullName, and returns an empty string when neither
		/// resource exists.
		/// </summary>
		static string GetModuleText(string moduleName, string pathText, string extensionFile) {
			Assembly assembly = Assembly.GetEntryAssembly();
			string fileNameSpace = Application.Current.GetType().Namespace;
			Stream strm = assembly.GetManifestResourceStream(GetPathToResource(fileNameSpace + pathText, moduleName + extensionFile));
			if(strm == null) {
				string assemblyName = assembly.FullName.Split(',')[0];
				strm = assembly.GetManifestResourceStream(GetPathToResource(assemblyName + pathText, moduleName + extensionFile));
				if(strm == null) {
					return "";
				}
			}
			using(StreamReader reader = new StreamReader(strm)) {
				return reader.ReadToEnd();
			}
		}
		/// <summary>
		/// Doubling "]" keeps a name inside its square brackets, so "a]b" becomes "a]]b"; null
		/// passes through unchanged.
		/// </summary>
		static string QuoteName(string name) {
			return name == null ? null : name.Replace("]", "]]");
		}
		public static void LoadDistinctData(DataSet ds, OleDbDataAdapter adapter, OleDbConnection connection, string tableName, string fieldName, string dataTableName) {
			LoadData(ds, adapter, connection, dataTableName, string.Format("select DISTINCT [{1}] from [{0}]", QuoteName(tableName), QuoteName(fieldName)));
		}
		public static void LoadData(DataSet ds, OleDbDataAdapter adapter, OleDbConnection connection, string tableName) {
			LoadData(ds, adapter, connection, tableName, string.Format("select * from [{0}]", QuoteName(tableName)));
		}
		/// <summary>
		/// Replaces the adapter's SelectCommand on every call and fills the table named tableName
		/// inside ds.
		/// </summary>
		public static void LoadData(DataSet ds, OleDbDataAdapter adapter, OleDbConnection connection, string tableName, string select) {
			OleDbCommand cm = new OleDbCommand(select, connection);
			adapter.SelectCommand = cm;
			adapter.Fill(ds, tableName);
		}
		/// <summary>
		/// A module file next to the entry assembly wins; File.Exists returns false for a null
		/// path, so the search moves on to the Modules folders.
		/// </summary>
		public static string FindModule(string moduleName) {
			string fileName = moduleName + ".xaml";
			string entryAssemblyDirectory = GetEntryAssemblyDirectory();
			string result = entryAssemblyDirectory == null ? null : Path.Combine(entryAssemblyDirectory, fileName);
			if(File.Exists(result)) return result;
			result = FindFile(fileName, "Modules");
			return result;
		}
		public static string FindDataFile(string fileName) {
			return FindFile(fileName, "Data");
		}
		private static string GetEntryAssemblyDirectory() {
			Assembly asm = Assembly.GetEntryAssembly();
			if(asm == null) return null;
			string location = asm.Location;
			return System.IO.Path.GetDirectoryName(location);
		}
		/// <summary>
		/// Tries dir\Data\file, then dir\..\Data\file and so on, nine paths in all. Errors while
		/// probing count as misses, and after the ninth miss it throws FileNotFoundException.
		/// </summary>
		private static string FindFile(string fileName, string directoryName) {
			string entryAssemblyDirectory = GetEntryAssemblyDirectory();
			if(entryAssemblyDirectory == null) return null;
			string currentDirectory = System.IO.Path.GetFullPath(entryAssemblyDirectory);
			for(int i = 0; i < 9; i++) {
				string path = currentDirectory + @"\" + directoryName + @"\" + fileName;
				try {
					if(File.Exists(path)) {
						return path;
					}
				}
				catch { }
				currentDirectory += @"\..";
			}
			throw new FileNotFoundException(fileName + " not found");
		}
		/// <summary>
		/// Same upward nine-level probe as FindFile, but for a directory, throwing
		/// DirectoryNotFoundException when none matches.
		/// </summary>
		public static string FindDirectory(string directoryName) {
			string entryAssemblyDirectory = GetEntryAssemblyDirectory();
			if(entryAssemblyDirectory == null) return null;
			string currentDirectory = System.IO.Path.GetFullPath(entryAssemblyDirectory);
			for(int i = 0; i < 9; i++) {
				string path = currentDirectory + @"\" + directoryName;
				try {
					if(Directory.Exists(path)) {
						return path;
					}
				}
				catch { }
				currentDirectory += @"\..";
			}
			throw new DirectoryNotFoundException(directoryName + " not found");
		}
	}
}
