/*
 * Static wrappers over System.IO that write, delete, list and size files by passing paths straight
 * to File, Directory and FileInfo.
 */
using System.IO;

public static class UtilityPlatformIO
{
	public static void SaveToFile(string p_filePath, string p_fileContentAsString)
	{
		// FileMode.Create truncates an existing file, so the new text replaces the old content.
		using (FileStream stream = File.Open(p_filePath, FileMode.Create))
		{
			using (StreamWriter writer = new StreamWriter(stream))
			{
				writer.Write(p_fileContentAsString);
			}
		}
	}

	public static void Delete(string p_filePath)
	{
		File.Delete(p_filePath);
	}
	
	public static string[] GetFileNames(string p_path, string p_filter, string p_removeString)
	{
		string[] files = Directory.GetFiles(p_path, p_filter);
		for (int i = 0; i < files.Length; i++)
		{
			// Keeps only the file name and strips p_removeString, e.g. 'lvl1.txt' with '.txt'
			// becomes 'lvl1'.
			files[i] = Path.GetFileName(files[i]).Replace(p_removeString, string.Empty);
		}
		return files;
	}
	
	
	public static ulong GetFileSize(string p_path)
	{
		FileInfo fileInfo = new FileInfo(p_path);
		return (ulong) fileInfo.Length;
	}
}
