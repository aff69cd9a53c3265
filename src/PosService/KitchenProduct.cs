/*
 * Carries one product's id, name, stock count, price and category id as a JSON data contract,
 * filled from a Product row by GetAllProduct.
 */
using System.Runtime.Serialization;

namespace PosService
{
    [DataContract]
    public class KitchenProduct
    {
        [DataMember(Name = "productID")]
        public int productID;

        [DataMember(Name = "productName")]
        public string productName;

        [DataMember(Name = "number")]
        public int number;

        [DataMember(Name = "price")]
        public double price;

        [DataMember(Name = "categoryID")]
        public int categoryID;
    }
}
