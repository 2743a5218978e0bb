using System;

namespace brarora {
    /// <summary>
    /// ウィンドウが入力した、検索設定を表します。
    /// </summary>
    [Serializable]
    public class SearchSetting {
        #region 下位クラス
        /// <summary>
        /// タイムスタンプの種類を表します。
        /// </summary>
        public enum TimeOfAttributes {
            /// <summary>
            /// 更新日時フィルター。
            /// </summary>
            LastWriteTime,

            /// <summary>
            /// 作成日時フィルター。
            /// </summary>
            CreationTime,

            /// <summary>
            /// アクセス日時フィルター。
            /// </summary>
            LastAccessTime
        }

        /// <summary>
        /// フィルターの制限タイプを表します。
        /// </summary>
        public enum Limitation {
            /// <summary>
            /// 日時制限なしを意味します。
            /// </summary>
            All,

            /// <summary>
            /// 上限の日時を意味します。
            /// </summary>
            Under,

            /// <summary>
            /// 下限の日時を意味します。
            /// </summary>
            Over
        }

        /// <summary>
        /// 属性フィルターの条件を示します。
        /// </summary>
        public enum AttributeFilter {
            /// <summary>
            /// 属性フィルターなし。
            /// </summary>
            None,

            /// <summary>
            /// 該当属性のみ表示。
            /// </summary>
            Limit,

            /// <summary>
            /// 該当属性を表示しない。
            /// </summary>
            Exclude
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 属性フィルターをサブフォルダにも適用するかどうかを取得または設定します。
        /// </summary>
        public bool ApplyAttributeSubfolder;

        /// <summary>
        /// アーカイブファイル属性フィルターを取得または設定します。
        /// </summary>
        public AttributeFilter ArchiveFiltered;

        /// <summary>
        /// 指定した値以前かどうかを表す値。
        /// </summary>
        public bool BeforeMonths;

        /// <summary>
        /// 対象オブジェクトの含有文字列を取得または設定します。
        /// </summary>
        public string ContainedString;

        /// <summary>
        /// 日時1を取得または設定します。
        /// </summary>
        public DateTime? DateTime1;

        /// <summary>
        /// 日時2を取得または設定します。
        /// </summary>
        public DateTime? DateTime2;

        /// <summary>
        /// 日範囲指定を使用するかどうか。
        /// </summary>
        public bool DayRange;

        /// <summary>
        /// 日数差を取得または設定します。
        /// </summary>
        public int Days;

        /// <summary>
        /// ファイルタイプを取得または設定します。
        /// </summary>
        public string FileType;

        /// <summary>
        /// 非表示ファイル属性フィルターを取得または設定します。
        /// </summary>
        public AttributeFilter HiddenFiltered;

        /// <summary>
        /// 日時1の制約範囲を取得または設定します。
        /// </summary>
        public Limitation Limitation1;

        /// <summary>
        /// 日時2の制約範囲を取得または設定します。
        /// </summary>
        public Limitation Limitation2;

        /// <summary>
        /// 日時による検索を行うかどうか。
        /// </summary>
        public bool LimitDateRange;

        /// <summary>
        /// 検索対象ディレクトリパスを取得または設定します。
        /// </summary>
        public string Location;

        /// <summary>
        /// 月間隔を取得または設定します。
        /// </summary>
        public int Months;

        /// <summary>
        /// 検索キーワードを取得または設定します。
        /// </summary>
        public string Name;

        /// <summary>
        /// 日時による検索を行うための属性を取得または設定します。
        /// </summary>
        public short TimeOfAttribute;

        /// <summary>
        /// 読み取り専用ファイル属性フィルターを取得または設定します。
        /// </summary>
        public AttributeFilter ReadOnlyFiltered;

        /// <summary>
        /// 検索対象ファイルの文字コードを表す値。
        /// </summary>
        public short SearchEncoding;

        /// <summary>
        /// サブフォルダも対象かどうかを表す値。
        /// </summary>
        public string SearchSons;

        /// <summary>
        /// サブフォルダも対象かどうか表す値を取得または設定します。
        /// </summary>
        public bool SearchSubDirectories;

        /// <summary>
        /// 上位を取得または設定します。
        /// </summary>
        public decimal Size1;

        /// <summary>
        /// 下位を取得または設定します。
        /// </summary>
        public decimal Size2;

        /// <summary>
        /// 上位の単位を取得または設定します。
        /// </summary>
        public SizeUnits SizeUnit1;

        /// <summary>
        /// 下位の単位を取得または設定します。
        /// </summary>
        public SizeUnits SizeUnit2;

        /// <summary>
        /// システムファイル属性フィルターを取得または設定します。
        /// </summary>
        public AttributeFilter SystemFiltered;
        #endregion
    }
}
