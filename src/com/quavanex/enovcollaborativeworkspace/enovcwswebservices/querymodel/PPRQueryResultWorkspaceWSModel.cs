/*
 * Fetches a range of query results for the "Workspace" adapter and wraps them for the web service.
 * getQueryObjects gets a replica holder for the requested range, runs a sort on it by the
 * criteria's first sort if one exists, then passes holder, criteria and range to
 * PPRWSQueryObjects.
 */
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNPEWSImpl.querymodel;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra.catjwsitype;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswebservices.querymodel
{
	public class PPRQueryResultWorkspaceWSModel 
	: PPRQueryResultWSModel 
	{  
		
		public override string getAdapter(){
			return "Workspace";        
		}

		public override PPRQueryObjectsIF getQueryObjects(
				CATSession iSession,
				PPRCriteria criteria,
				int startRange,
				int endRange) {
			ReplicaHolder replicaHolder = getQueryObjectsRH(iSession,
					criteria, startRange, endRange);
			// Only the first sort is used, so any later sorts in the criteria are not applied.
			PPRCriteriaSort sort = (criteria.getNumSorts() == 0) 
			? null : criteria.getSortAt(0);
			if (sort != null) {
				PPRReplicaSortServices pprRPSortServices = new PPRReplicaSortServices(replicaHolder,criteria.getTypeName());
				pprRPSortServices.sort(sort.getAttributeName(), sort.getAscending());
			}

			return new PPRWSQueryObjects(replicaHolder, criteria,
					startRange, endRange);
		}
	    
	}
}
