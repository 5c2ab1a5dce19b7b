/*
 * Keeps a private list of MarketInstaller objects, which starts empty after construction.
 */
using System.Collections.Generic;

namespace AndroidTool.ClientBusiness
{
    public class MartetManager
    {
        private List<MarketInstaller> installers = new List<MarketInstaller>();

        public MartetManager() { 
            
        }
        
    }
}
