/*
 * Observable list of server connection properties; bound views see additions and removals.
 */
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace CyviRel.AppUtils
{
    public class MFServerConnections : ObservableCollection<MFServerConnectionProperties>
    {
        public MFServerConnections()
            : base()
        { 
        
        }
    }
}
