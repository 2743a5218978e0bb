/*
 * Shows the shell's property sheet for a set of paths. The constructor checks once whether the
 * system is NT version 6 or later. Older systems get a sheet for the first path through
 * ShellExecuteEx with the properties verb. Newer ones get one sheet for all paths:
 * SHMultiFileProperties receives a data object carrying a file drop list and a Shell IDList Array
 * built by GetIdList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace brarora {
  [DesignerCategory("Code")]
  class FileProperties : Component {
    /// <summary>システムがWindows Vista以降かどうか</summary>
    private readonly bool isSystemVistaOrLater;

    /// <summary>
    /// FileProperties クラスの新しいインスタンスを初期化します。
    /// </summary>
    public FileProperties() {
      try {
        OperatingSystem os= Environment.OSVersion;
        // If reading the version throws, the field stays false and Show uses the legacy path.
        isSystemVistaOrLater= os.Platform == PlatformID.Win32NT && 6 <= os.Version.Major;
      } catch { }
    }

    /// <summary>
    /// プロパティ シートを表示します。
    /// </summary>
    /// <param name="fileNames">プロパティ シートを表示するパス文字列の配列。</param>
    /// <returns>プロパティ シートの表示に成功すれば True 。それ以外は False 。</returns>
    public bool Show(string[] fileNames) {
      if (! isSystemVistaOrLater) {
        return ShowInLegacySystem(fileNames);
      } else {
        return ShowInVistaOrLater(fileNames);
      }
    }

    /// <summary>
    /// パス文字列の配列から IDlist データを取得します。
    /// </summary>
    /// <param name="fileNames">パス文字列の配列。</param>
    /// <returns>IDlist データ。</returns>
    private System.IO.MemoryStream GetIdList(System.Collections.Specialized.StringCollection fileNames) {
      List<byte[]> idList= new List<byte[]>(fileNames.Count);
      foreach (string fileName in fileNames) {
        //アイテム識別子リスト（PIDL）の取得
        IntPtr source= Win32Api.Shell32.ILCreateFromPath(fileName);
        // Paths the shell cannot resolve are skipped, so the count written below covers only the
        // resolved items.
        if (source == IntPtr.Zero) continue;

        //取得したアイテム識別子リスト（PIDL）のバイト配列を取得し、リストに追加
        int size= Win32Api.Shell32.ILGetSize(source);
        if (size > 0) {
          byte[] buf= new byte[size];
          System.Runtime.InteropServices.Marshal.Copy(source, buf, 0, size);
          idList.Add(buf);
          //メモリを開放
          Win32Api.Shell32.ILFree(source);
        }
      }

      //ルートのIDリストの位置。cidl と各オフセットの後に置く。
      int offset= 4 * (idList.Count + 2);

      MemoryStream ms= new MemoryStream();
      BinaryWriter bw= new BinaryWriter(ms);
      bw.Write(idList.Count); //int cidl

      // offset of header of the idlist root path
      bw.Write(offset); //UINT aoffset[1];

      // offset of each idlist part
      offset+= sizeof(int);
      foreach (byte[] id in idList) {
        bw.Write(offset);
        offset+= id.Length;
      }

      // Empty root id list
      bw.Write(0);

      // Actual IDLIST data
      foreach (byte[] id in idList) {
        bw.Write(id);
      }

      return ms;
    }

    /// <summary>
    /// v1 - v5 システムのプロパティ シート Show メソッドコードです。
    /// </summary>
    /// <param name="fileNames">プロパティ シートを表示するパス文字列の配列。</param>
    /// <returns>プロパティ シートの表示に成功すれば True 。それ以外は False 。</returns>
    private bool ShowInLegacySystem(string[] fileNames) {
      Win32Api.SHELLEXECUTEINFO info= new Win32Api.SHELLEXECUTEINFO();
      info.cbSize= (uint)System.Runtime.InteropServices.Marshal.SizeOf(info);
      info.fMask= Win32Api.SEE_MASK.INVOKEIDLIST;
      info.lpVerb= "properties";
      // Only the first path is passed, so this path shows one file's sheet whatever the array
      // length.
      info.lpFile= fileNames[0];
      return Win32Api.Shell32.ShellExecuteEx(ref info) == 1;
    }

    /// <summary>
    /// プロパティ シートを表示するメソッドのVista版
    /// </summary>
    /// <param name="fileNames">プロパティ シートを表示するパス文字列の配列。</param>
    /// <returns>プロパティ シートの表示に成功すれば True 。それ以外は False 。</returns>
    private bool ShowInVistaOrLater(string[] fileNames) {
      //エクスプローラ内のファイルの選択状況と合わせる
      //エクスプローラで右ボタンを押して選択状態にする→右クリック→プロパティ
      try {
        System.Collections.Specialized.StringCollection fileList= new System.Collections.Specialized.StringCollection();
        fileList.AddRange(fileNames);

        DataObject data= new DataObject();
        data.SetFileDropList(fileList);
        data.SetData("Preferred DropEffect", true, new MemoryStream(new byte[] { 5, 0, 0, 0 }));
        //アイテム識別子リストを取得
        data.SetData("Shell IDList Array", true, GetIdList(fileList));

        // A nonzero result is turned into an exception so that the catch below reports it as
        // false, like any other failure.
        if (Win32Api.Shell32.SHMultiFileProperties(data, 0) != 0) throw new Win32Exception();

        return true;
      } catch {
        return false;
      }
    }
  }
}
