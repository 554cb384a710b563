namespace Server
{
    /// <summary>
    /// 打印单据类型，与打印机对照表中的打印编号 01 至 07 依次对应
    /// </summary>
    public enum PrintSheetTypeEnum
    {
        /// <summary>批发销售单</summary>
        WholesaleSale = 1,
        /// <summary>配送出库单</summary>
        DeliveryOut = 2,
        /// <summary>采购订单</summary>
        PurchaseOrder = 3,
        /// <summary>采购收货单</summary>
        PurchaseReceipt = 4,
        /// <summary>采购退货单</summary>
        PurchaseReturn = 5,
        /// <summary>要货单</summary>
        Requisition = 6,
        /// <summary>批发退货单</summary>
        WholesaleReturn = 7
    }
}
