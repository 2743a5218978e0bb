/*
 * Saves and loads a T instance as XML, using one XmlSerializer that is built in the constructor
 * and reused by both methods. Load turns off character checking. Save opens without truncating,
 * writes over the file from the start, then cuts the file to the written length.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// 指定したクラスのデータをXml形式でファイルにシリアル化します。
/// </summary>
/// <typeparam name="T">シリアル化、デシリアル化するクラスの型。</typeparam>
public class XmlFileManager<T> {
  private readonly XmlSerializer serializer;

  public XmlFileManager() {
    serializer= new XmlSerializer(typeof(T));
  }

  // XMLファイルからデータを読み込む
  public T Load(string fileName) {
    // 不正な文字が含まれていたときに例外を発生しないようにする
    XmlReaderSettings settings= new XmlReaderSettings();
    settings.CheckCharacters= false;

    try {
      using (StreamReader sr= new StreamReader(fileName)) {
        using (XmlReader xr= XmlReader.Create(sr, settings)) {
          return (T)serializer.Deserialize(xr);
        }
      }
    } catch {
      throw;
    }
  }

  // XMLファイルにデータを書き込む
  public void Save(string fileName, T source) {
    try {
      //他のアプリケーションには読み取りのみ許可する
      using (FileStream fs= File.Open(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read)) {
        //位置を先頭に戻して上書きする
        fs.Seek(0, SeekOrigin.Begin);
        using (StreamWriter sw= new StreamWriter(fs)) {
          serializer.Serialize(sw, source);
          //ファイルサイズをストリームの終わりに設定し保存内容とファイルに差異がでないようにする
          fs.SetLength(fs.Position);
        }
      }
    } catch {
      throw;
    }
  }
}
