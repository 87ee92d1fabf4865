namespace NextMIDI_110
{
    /// <summary>
    /// 項目リストに使用するアイテムを現す汎用クラスです。オブジェクトを保持できます。
    /// </summary>
    public class ListItem<T>
    {
        /// <summary>
        /// 内部の Title プロパティ変数です。
        /// </summary>
        private string p_Title = "";
        /// <summary>
        /// この項目の表題を取得、または設定します。
        /// </summary>
        public string Title
        {
            get
            {
                return p_Title;
            }
            set
            {
                p_Title = value;
            }
        }
        /// <summary>
        /// 内部の AttachedItem プロパティ変数です。
        /// </summary>
        private T p_AttachedItem;
        /// <summary>
        /// 保持したいオブジェクトを取得、または設定します。
        /// </summary>
        public T AttachedItem
        {
            get
            {
                return p_AttachedItem;
            }
            set
            {
                p_AttachedItem = value;
            }
        }
        /// <summary>
        /// この ListItem を文字列化します。
        /// </summary>
        public override string ToString()
        {
            return p_Title;
        }
    }
}
