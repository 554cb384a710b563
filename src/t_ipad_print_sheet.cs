/*
 * Plain record of one print request, giving the printer, the POS terminal, the operator, the date
 * text, and the document and transaction numbers.
 */
namespace Server
{
    public class t_ipad_print_sheet
    {
        public string printer_no { get; set; }
        public string pos_id { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string sheet_no { get; set; }
        public string trans_no { get; set; }
    }
}
