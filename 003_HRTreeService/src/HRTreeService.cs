/*
 * Reads hierarchy rows from database views and serves them as lists of HRWebTreeMember, and also
 * serves a Silverlight-style client access policy document. Each tree operation passes its own
 * fixed view name to getData. getData checks that name, queries the view through SLLookup.GetTable
 * and maps each DataTable row to a member. It returns null if anything fails. No state is kept
 * between calls.
 */
namespace HRTreeService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Text;
    using System.IO;
    using SharedLibrary;

    /// <summary>
    /// Service that returns the HR tree members from the tree views.
    /// </summary>
    public class HRTreeService : IHRTreeService, IClientAccessPolicy
    {
        /// <summary>
        /// Gets the tree grouped by location.
        /// </summary>
        /// <returns>table data.</returns>
        [OperationBehavior]
        public List<HRWebTreeMember> GettTreeByLocation()
        {
            // Rows reach the client sorted by GrandCode, because getData adds that ordering to
            // every view query.
            return getData("vhrBranchPersonnelLocationWP");
        }

        /// <summary>
        /// Gets the tree grouped by personnel parent.
        /// </summary>
        /// <returns></returns>
        [OperationBehavior]
        public List<HRWebTreeMember> GetTreeByPersonnelParent()
        {
            return getData("vhrBranchPersonnelParentWP");
        }

        /// <summary>
        /// Like the other operations, this passes a literal name made only of letters and digits,
        /// so the name check in getData always passes for these calls.
        /// </summary>
        [OperationBehavior]
        public List<HRWebTreeMember> GetTreeByPersonnelName()
        {
            return getData("vhrBranchPersonnelNameWP");
        }

        [OperationBehavior]
        public List<HRWebTreeMember> GetTreeByDivision()
        {
            return getData("vhrBranchDivisionWP");
        }

        [OperationBehavior]
        public List<HRWebTreeMember> GetTreeByGrandName()
        {
            return getData("vhrBranchPersonnelNameGrandWP");
        }

        [OperationBehavior]
        public List<HRWebTreeMember> GetTreeDepartmentNdw()
        {
            return getData("vhrBranchPersonnelDepartmentWP");
        }
        /// <summary>
        /// get all members icludes sisters and children
        /// </summary>
        /// <param name="ViewName"></param>
        /// <returns></returns>
        public List<HRWebTreeMember> getData(string ViewName)
        {
            List<HRWebTreeMember> returndata = null;
            // The name is concatenated straight into the SQL text, so anything other than letters,
            // digits or underscores is refused with null. For example, "vhrView;drop" fails
            // because of the ';'.
            if (string.IsNullOrEmpty(ViewName) || !ViewName.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
            {
                return null;
            }
            // For example, "vhrBranchDivisionWP" becomes "select * from vhrBranchDivisionWP order
            // by GrandCode". Each queried view must therefore have a GrandCode column.
            string SQL = "select * from " + ViewName + " order by GrandCode";
            try
            {
                DataTable dt = SharedLibrary.SLLookup.GetTable(SQL);
                var linqquery =from item in dt.AsEnumerable()
                               select new HRWebTreeMember
                               {
                                   // ID must be a non-null GUID column. NodeType and HasChild must
                                   // hold integer text: "3" parses to 3, while a null or
                                   // non-numeric value throws. That exception is caught below, and
                                   // the whole call then returns null.
                                   ID = (Guid)item["ID"],
                                   Code = item["Code"].ToString(),
                                   NameA = item["NameA"].ToString(),
                                   NameE = item["NameE"].ToString(),
                                   NodeType = int.Parse(item["NodeType"].ToString()),
                                   HasChild = int.Parse(item["HasChild"].ToString()),
                                   Parent_ID = item["Parent_ID"] == DBNull.Value ? null : (object)item["Parent_ID"],
                                   GrandCode = item["GrandCode"].ToString(),
                                   imag = item["imag"] == DBNull.Value ? null : (byte[])item["imag"]
                               };
                // ToList runs the deferred query here, inside the try. Without it, a cast or parse
                // error would surface later, during serialization, where this catch could not
                // handle it.
                returndata = linqquery.ToList<HRWebTreeMember>(); 
                
                return returndata;
            }
            catch (Exception)
            {

                // Any failure returns null rather than an empty list. Callers cannot tell this
                // apart from a rejected view name.
                return null;
            }
        }

        /// <summary>
        /// GetClientAccessPolicy
        /// </summary>
        /// <returns></returns>
        [OperationBehavior]
        public Stream GetClientAccessPolicy()
        {

            // Current is null when the method is called outside a web request, and then the
            // content type is simply not set.
            if (WebOperationContext.Current != null)
            {
                WebOperationContext.Current.OutgoingResponse.ContentType = "application/xml";
            }

            const string xmlHead = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            const string responseBody = xmlHead + "\r\n" +
"<access-policy>\r\n" +
"    <cross-domain-access>\r\n" +
"        <policy>\r\n" +
"            <allow-from http-request-headers=\"*\">\r\n" +
"                <domain uri=\"*\"/>\r\n" +
"            </allow-from>\r\n" +
"            <grant-to>\r\n" +
"                <resource path=\"/\" include-subpaths=\"true\"/>\r\n" +
"            </grant-to>\r\n" +
"        </policy>\r\n" +
"    </cross-domain-access>\r\n" +
"</access-policy>";
            // The new stream starts at position zero, so the whole UTF-8 document is read from its
            // first byte.
            return new MemoryStream(Encoding.UTF8.GetBytes(responseBody));
        }


    }
}
