using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

// Command Line arguments
// [0] -- -installPath
// [1] -- SmarTeam Repository installation folder
// [2] -- -tmp
// [3] -- Shared Repository folder
// [4] -- -http
// [5] -- SmarTeam Http Request Server

namespace com.quavanex.enovwebsmarteamsettings
{
    /*ENOVWebSmarTeamSettings provides initializes the following values in the AppCatalog:
    * 
    *   The TranslationService store path
    *   The SmarTeam HTTP Request Server value
    *   The PPRNavigator Repository setting
    *
    *   Run ENOVWebSmarTeamSettings with the arguments
    *   -installPath + SmarTeam Repository installation folder
    *   -tmp + Shared Folder
    *   -http + SmarTeam Http Request Server
    *   e.g.
    *   ENOVWebSmarTeamSettings -installPath "C:\Program Files\Tellenix Systemes\B16" -tmp "C:\TEMP\MyDirectory" -http "http://ServerName"
    */
    public class ENOVWebSmarTeamSettings
    {
        /// <summary>
        /// Exit codes are 2 for bad arguments, 3 for an install path without a parent, 4 for
        /// environment failure and 5 for settings failure. The flags must sit at positions 0, 2 and
        /// 4 in that order, matched ignoring case.
        /// </summary>
        public static void main(String[] args)
        {
            //Check Arguments
            if (args == null || args.Length != 6 ||
                !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("-installPath", args[0]) ||
                !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("-tmp", args[2]) ||
                !com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("-http", args[4]))
            {
                java.lang.System.@out.println("ENOVWebSmarTeamSettings - Invalid Arguments");
                java.lang.System.@out.println("  Usage :");
                java.lang.System.@out.println("  ENOVWebSmarTeamSettings -installPath <installpath> -tmp <tmpfolder> -http <SmarTeam HTTP Request Server>");
                java.lang.System.exit(2);
            }

            String installPath = args[1];
            String tmpPath = args[3];
            String smartHTTP = args[5];
            // Stays null only if environment setup throws a CATEnvException, and that path exits
            // with code 4 before the settings block uses it.
            CATEnvironment myEnv = null;
            try
            {
                //The repository path is the parent of the install path if it is valid
                java.io.File installFile = new java.io.File(installPath);
                // getParent returns null for a path with no parent element, such as a bare folder
                // name or a drive root, hence exit 3.
                String parentFile = installFile.getParent();

                if (parentFile == null)
                {
                    java.lang.System.@out.println("ENOVWebSmarTeamSettings - Invalid installPath");
                    java.lang.System.exit(3);
                }
                // For installPath "C:\Apps\B16" this yields "file:C:\Apps\Repository", a sibling
                // of the install folder.
                string repositoryPath = "file:" + parentFile + "\\Repository";

                //First initialize java side
                com.quavanex.catjsystem.catjsypersistency.CATPersistencyManager.createInstance("JSystem", new String[] { repositoryPath });
                //Create a user environment
                myEnv = new CATEnvironment("default");
                myEnv.setValue("CATInstallPath", installPath);
                myEnv.save();
            }
            catch (CATEnvException ceEx)
            {
                ceEx.printStackTrace();
                java.lang.System.exit(4);
            }
            
            //PPRNavigator General Settings String
            String xmlSetGeneralStr;
            // Switches the PPRNavigator Repository setting from its ENOVIA default to
            // SmarTeamPersistency.
            xmlSetGeneralStr = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
            xmlSetGeneralStr += "<SettingsValues>";
            xmlSetGeneralStr += "<Setting name=\"Repository\" type=\"String\" default=\"ENOVIA\" value=\"SmarTeamPersistency\"/>";
            xmlSetGeneralStr += "</SettingsValues>";

            try
            {
                // Each repository is saved right after its value is set, so a failure on a later
                // one leaves the earlier ones already saved.
                CATSetting mySettings = new CATSetting(myEnv,true);
                mySettings.setString("TranslationService", "TSStorePath", tmpPath);
                mySettings.saveRepo("TranslationService");
                mySettings.setString("ENOVWebSmarTeamIntegration", "SmarTeamHTTP", smartHTTP);
                mySettings.saveRepo("ENOVWebSmarTeamIntegration");
                mySettings.setXML("PPRNavigator", "wec", com.ms.vjsharp.lang.StringImpl.getBytes(xmlSetGeneralStr), 0);
                mySettings.saveRepo("PPRNavigator");
                            
            }
            catch (com.quavanex.catjsystem.catjsysetting.CATSettingException csEx)
            {
                csEx.printStackTrace();
                java.lang.System.exit(5);
            }
            

        } //end main
    } //end ENOVWebSmarTeamSettings
} //end namespace
