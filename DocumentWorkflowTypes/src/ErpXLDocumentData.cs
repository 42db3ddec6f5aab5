/*
 * Bundles an ERP document with its analytical description, raw API property values and
 * confirmation status. It has no behavior of its own.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentData
    {
        public ErpXLDocumentWithAD ErpXLDocumentWithAD { get; set; }
        
        public Dictionary<string, object> ApiPropertiesValues { get; set; }
        
        public bool DocumentHasAnalyticalDescription { get; set; }

        public ErpDocumentConfirms DocumentConfirms { get; set; }
    }
}
