/*
 * Bundles the settings for one print job: the document type, the report file, three named
 * parameter maps, the grid columns, the query text and the columns to hide.
 */
using System.Collections.Generic;
using Server;

namespace Server
{
    public class PrintInitData
    {
       private PrintSheetTypeEnum _printSheetType;
       public PrintSheetTypeEnum PrintSheetType
       {
           get { return _printSheetType; }
           set { _printSheetType = value; }
       }
       /// <summary>
       /// Starts as an empty string, not null.
       /// </summary>
       private string _printReportFileName = string.Empty;
       public string PrintReportFileName
       {
           get { return _printReportFileName; }
           set { _printReportFileName = value; }
       }

       /// <summary>
       /// Each of the three maps starts empty, so callers can add entries without creating the map
       /// first. A setter can replace a map, including with null.
       /// </summary>
       private Dictionary<string, object> _headTitlePrintParmaters = new Dictionary<string, object>();
       public Dictionary<string, object> HeadTitlePrintParmaters
       {
           get { return _headTitlePrintParmaters; }
           set { _headTitlePrintParmaters = value; }
       }

       private Dictionary<string, object> _contentItemParamters = new Dictionary<string, object>();
       public Dictionary<string, object> ContentItemParamters
       {
           get { return _contentItemParamters; }
           set { _contentItemParamters = value; }
       }

       private Dictionary<string, object> _paramterValues = new Dictionary<string, object>();
       public Dictionary<string, object> ParamterValues
       {
           get { return _paramterValues; }
           set { _paramterValues = value; }
       }

       /// <summary>
       /// Unlike the maps, this list has no initial value and is null until it is assigned.
       /// </summary>
       public List<object> DgvCols
       {
           get;
           set;
       }

       private string _querySql = string.Empty;
       public string QuerySql
       {
           get { return _querySql; }
           set { _querySql = value; }
       }

       /// <summary>
       /// Null until it is assigned, so readers must check it before iterating.
       /// </summary>
       private List<string> _exceptedDisplayColumns;
       public List<string> ExceptedDisplayColumns
       {
           get { return _exceptedDisplayColumns; }
           set { _exceptedDisplayColumns = value; }
       }
    }
}
