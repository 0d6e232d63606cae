/*
 * Lists the kinds of page part a print layout can name: header variants, tables with headers and
 * footers, group-by blocks, checklist, cash balance, compartment and product summaries, vehicle
 * statistics, register reconciliation, meter stamps and payment detail tables. Because unknown is
 * the first member, default(PagePartType) yields unknown.
 */
namespace DortaRia.Core.Print.Parsing
{
    public enum PagePartType
    {
        /// <summary>
        /// Values come from position, so inserting a member anywhere but the end shifts every later
        /// number. Many sections come as header, body and footer triples.
        /// </summary>
        unknown,
        header,
        header_always,
        header_first,
        customerHeader,
        customer,
        tableHeader,
        table,
        tablefooter,
        tablefooterSumPerProduct,
        MStableHeader,
        MStable,
        NonMStable,
        OrderSumTableHeader,
        OrderSumTable,
        firstLadeTableHeader,
        firstLadeTable,
        nextCustomer,
        CodeBelegGroupBy,
        BelegGroupBy,
        BelegGroupByWithLoadings,
        BelegGroupBySum,
        /// <summary>
        /// The stand and stand_leer groups each add a _group member between header and body, one
        /// level more than the other sections.
        /// </summary>
        stand_header,
        stand_group,
        stand,
        stand_footer,
        stand_leer_header,
        stand_leer_group,
        stand_leer,
        stand_leer_footer,
        stand_fzg_leer,
        footer,
        CodeSqlCommand,
        FieldSqlCommand,
        SpecialDefinition,
        tableCarryOverHeader,
        tableCarryOverFooter,
        ms_info_header,
        ms_info,
        ms_info_footer,
        ms_info_nodata,
        zeit_info_header,
        zeit_info,
        zeit_info_footer,
        section,
        field,
        checklist,
        cashBalance,
        compartment_detail_header,
        compartment_detail,
        compartment_detail_footer,
        product_summary_header,
        product_summary,
        /// <summary>
        /// Has no matching _header or _footer member, unlike the product_summary parts around it.
        /// </summary>
        product_summary_byCompartments,
        product_summary_footer,
        product_summary_empty_header,
        product_summary_empty,
        product_summary_empty_footer,
        product_summary_nonempty_header,
        product_summary_nonempty,
        product_summary_nonempty_footer,
        vehicle_statistics_header,
        vehicle_statistics,
        vehicle_statistics_footer,
        ArticleItemInfoHeader,
        ArticleItemInfo,
        ArticleItemInfoFooter,
        register_reconciliation_header,
        register_reconciliation,
        register_reconciliation_footer,
        meter_stamp,
        meter_stamp_detail,
        PaymentDetailsTableHeader,
        PaymentDetailsTable,
        PaymentDetailsTableFooter,
        PaymentDetailsForCancelledSalesTableHeader,
        PaymentDetailsForCancelledSalesTable,
        PaymentDetailsForCancelledSalesTableFooter,
    }
}
