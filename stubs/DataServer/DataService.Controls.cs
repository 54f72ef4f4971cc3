// Stand-in for the department's server: the operations behind the shared controls (attachments, address look-ups).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        public returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int bpId)
        {
            var rows = Select<dbmlDocumentTypeDocumentTypeLinkView>(t => t.BPId == bpId);
            return new returndbmlDocTypeDocTypeLinkView { objdbmlDocTypeDocTypeLinkView = rows, objdbmlStatus = Found(rows, "Document type") };
        }

        /// <summary>The files attached to a document; none is no error.</summary>
        public returndbmlDocument DocumentGetByBPIdDocId(int bpId, int docId)
        {
            return new returndbmlDocument { objdbmlDocument = Select<dbmlDocument>(d => d.BPId == bpId && d.DocId == docId), objdbmlStatus = Success() };
        }

        /// <summary>Records a file uploaded for a saved document, and gives back all the document's files.</summary>
        public returndbmlDocument DocumentInsert(dbmlDocument row)
        {
            if (row == null || row.DocId == 0 || string.IsNullOrEmpty(row.FilePath))
                return new returndbmlDocument { objdbmlStatus = Failure("Save the document and upload the file first.") };
            row.CreateDate = DateTime.Now;
            Insert(row, "DocumentId");
            return DocumentGetByBPIdDocId(row.BPId, row.DocId);
        }

        /// <summary>The districts of a state, their tehsils and the villages and towns of those.</summary>
        public returndbmlAddressMasters AddressMastersGetByStateId(int stateId)
        {
            var districts = Select<dbmlDistrict>(d => d.StateId == stateId);
            var tehsils = Select<dbmlTehsil>(t => districts.Any(d => d.DistrictId == t.DistrictId));
            var places = Select<dbmlVillageTown>(v => tehsils.Any(t => t.TehsilId == v.TehsilId));
            return new returndbmlAddressMasters { objdbmlDistrict = districts, objdbmlTehsil = tehsils, objdbmlVillageTown = places, objdbmlStatus = Found(districts, "District") };
        }
    }
}
