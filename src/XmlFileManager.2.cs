using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// XMLファイルのデシリアライズ、シリアライズを行うクラス
/// </summary>
/// <typeparam name="T">XMLファイルに記録されているクラス</typeparam>
public class XmlFileManager<T>
{
    private readonly XmlSerializer serializer;

    public XmlFileManager()
    {
        this.serializer = new XmlSerializer(typeof(T));
    }

    /// <summary>
    /// XMLファイルを読み込む。
    /// </summary>
    /// <param name="fileName">XMLファイル名</param>
    /// <returns>XMLファイルが記録していたクラス</returns>
    public T Load(string fileName)
    {

        // CheckCharacters off lets the reader accept characters that are not valid in XML.
        var xms = new System.Xml.XmlReaderSettings
        {
            CheckCharacters = false
        };
        try
        {
            using (var sr = new System.IO.StreamReader(fileName))
            using (var reader = XmlReader.Create(sr, xms))
            {
                return (T)this.serializer.Deserialize(reader);
            }
        }
        catch
        {
            throw;
        }

    }

    /// <summary>
    /// クラスをXMLファイルに書き込む。
    /// </summary>
    /// <param name="fileName">XMLファイル名</param>
    /// <param name="source">記録するクラスインスタンス</param>
    public void Save(string fileName, T source)
    {
        try
        {
            // OpenOrCreate does not truncate, so the file is overwritten from the start.
            // FileShare.Read lets other readers open it during the write.
            using (var fileStream = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                using (var sw = new StreamWriter(fileStream))
                {
                    this.serializer.Serialize(sw, source);
                    // Cuts the file at the current position, so no tail of a longer earlier file
                    // remains after the new XML.
                    fileStream.SetLength(fileStream.Position);
                }
            }
        }
        catch
        {
            throw;
        }
    }
}
