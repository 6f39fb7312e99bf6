/*
 * Loads the product number prefixes from the ProductTypePrefix constant and serves them from one
 * eagerly created instance. Until Load has run, ProductTypeCollection returns an empty list.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 登録できる製品の品番の接頭辞(定数定義 ProductTypePrefix の一覧、カンマ区切り)
    /// </summary>
    public class ProductType
    {
        private static readonly ProductType _instance = new ProductType();

        /// <summary>
        /// 定数定義の接頭辞一覧のキー
        /// </summary>
        private const string PRODUCT_TYPE_PREFIX = "ProductTypePrefix";

        private Collection<string> _productTypes = new Collection<string>();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ProductType Instance
        {
            get { return _instance; }
        }

        private ProductType()
        {
        }

        /// <summary>
        /// 接頭辞の一覧を読み込む(定数定義にない場合は空)
        /// </summary>
        public void Load()
        {
            Collection<string> types = new Collection<string>();
            try
            {
                // For "AB, CD,,EF" the entries are AB, CD and EF. A blank entry such as " "
                // survives the split and becomes an empty string after Trim.
                foreach (string prefix in ConstantManager.Instance.GetAsString(PRODUCT_TYPE_PREFIX).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    types.Add(prefix.Trim());
                }
            }
            catch (ArgumentException)
            {
            }
            // The list is built locally and swapped in by one assignment, so readers never see it
            // half filled.
            _productTypes = types;
        }

        /// <summary>
        /// 接頭辞の一覧
        /// </summary>
        public Collection<string> ProductTypeCollection()
        {
            return _productTypes;
        }
    }
}
