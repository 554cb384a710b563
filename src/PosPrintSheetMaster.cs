/*
 * Carries header data for one printed document, such as its numbers, branches, supplier or
 * customer, operator and dates. Dates are stored as text. Only members marked DataMember take part
 * in data-contract serialization.
 */
namespace Server
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContractSerializer uses the DataContract attribute and ignores Serializable. A formatter
    /// that relies on Serializable instead writes every backing field.
    /// </summary>
    [DataContract, Serializable]
    public class PosPrintSheetMaster
    {
        [DataMember]
        public string sheet_no { get; set; }

        [DataMember]
        public string trans_no { get; set; }

        [DataMember]
        public string db_no { get; set; }

        [DataMember]
        public string branch_no { get; set; }

        [DataMember]
        public string d_branch_no { get; set; }

        [DataMember]
        public string voucher_no { get; set; }

        [DataMember]
        public string supcust_no { get; set; }

        [DataMember]
        public string coin_no { get; set; }

        [DataMember]
        public string pay_way { get; set; }

        [DataMember]
        public string pay_date { get; set; }

        [DataMember]
        public string approve_flag { get; set; }

        [DataMember]
        public string oper_date { get; set; }

        [DataMember]
        public string work_date { get; set; }

        [DataMember]
        public string valid_date { get; set; }

        [DataMember]
        public string memo { get; set; }

        [DataMember]
        public string order_man { get; set; }

        [DataMember]
        public string oper_id { get; set; }

        [DataMember]
        public string confirm_man { get; set; }

        [DataMember]
        public string branch_name { get; set; }

        [DataMember]
        public string d_branch_name { get; set; }

        [DataMember]
        public string supcust_name { get; set; }

        [DataMember]
        public string supcust_addr { get; set; }

        [DataMember]
        public string oper_name { get; set; }

        /// <summary>
        /// This property and the next four have no DataMember attribute. DataContractSerializer
        /// leaves them out, so they keep default values after a round trip.
        /// </summary>
        public decimal sheet_amt { get; set; }

        public decimal non_pay_money { get; set; }

        public decimal pay_money { get; set; }

        public decimal sum_money { get; set; }

        public string order_no { get; set; }

        [DataMember]
        public string supcust_tel { get; set; }
    }
}
