/*
 * Lists the kinds of workflow card controls, each with a fixed explicit number. The kinds run from
 * plain value inputs (Int, Real, String, Bool, DateTime, Decimal) to ERP lookups, scans, layout
 * items and ERP document header fields.
 */
using System;
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public enum ControlType
    {
        /// <summary>
        /// The numbers are explicit and not in declaration order (Real is 2, DateTime 3, List 4).
        /// Moving lines changes nothing, but changing a number changes which member an existing
        /// integer maps to.
        /// </summary>
        Int = 1,
        DateTime = 3,
        Real = 2,
        String = 7,
        Bool = 8,
        List = 4,
        ERPDocument = 6,
        Scan = 5,
        ERPContractor = 9,
        Label = 10,
        ERPArticle = 11,
        RelatedDocuments = 12,
        AnalyticalDescription = 13,
        AnalyticalDescriptionDocument = 14,
        WorkflowDocuments = 15,
        CustomAction = 16,
        Decimal = 17,
        DocumentOwner = 18,
        Separator = 19,
        Message = 20,
        Url = 21,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLContractor = 22,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLPayer = 23,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLCurrency = 24,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLSeries = 25,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLPurchaseType = 26,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLVatRegister = 27,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLPriceType = 28,
        /// <summary>
        /// ERPDocumentChild
        /// </summary>
        DocumentERPXLElements = 29,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLTotalNetAmount = 30,
        /// <summary>
        /// ERPDocumentHeader
        /// </summary>
        DocumentERPXLTotalGrossAmount = 31,
        /// <summary>
        /// Multiline takes 32, the number right after the ERP document field group of 22 to 31.
        /// </summary>
        Multiline = 32,
    }
}
