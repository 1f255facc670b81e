/*
 * Answers fixed capability questions about query criteria for the "Workspace" adapter, ignoring
 * every argument: matching is case sensitive, callers cannot change that, and result counts are
 * unsupported.
 */
using com.quavanex.PPRNPEWSImpl.querymodel;
using com.quavanex.catjsystem;

namespace com.quavanex.enovcollaborativeworkspace.enovcwswebservices.querymodel
{
	/** Implementation of querymodel web service interface for criteria. */
	public class PPRCriteriaWorkspaceWSModel 
	: PPRCriteriaWSModel
	{
		
		public override string getAdapter(){
			return "Workspace";    
		}
		/**
		* @roseuid 43E802BC0229
		 * @throws CATPPRAccessError 
		*/
		public override bool isCaseSensitive(CATSession iSession, string iEnvironment, string iType, string iMask) 
		{
			return true;
		}
		
		public override bool supportsCaseSensitivitySetting(CATSession iSession, string iEnvironment, string iType, string iMask) 
		{
			// Case sensitivity is fixed, so callers should not offer a setting for it.
			return false;
		}
		
		/**
		* @roseuid 43E802BC0288
		 * @throws CATPPRAccessError 
		*/
		public override bool supportsCount(CATSession iSession, string iEnvironment, string iType, string iMask) 
		{
			return false;
		}
		
	}
}
