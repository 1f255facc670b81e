/*
 * Serves input streams for business objects by treating a uid's string form as a file name under a
 * resources folder. getInputStream forwards to getFile, which reads CATInstallPath from the
 * current session's environment, builds the relative pattern with the platform separator, and
 * opens the file that CATUtilities.searchFile finds. A file that is not found yields null; only a
 * failure to open a found file raises BOIOException.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.corefoundation.BODataInterfaces;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRProcess.utils
{
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/corefoundation/BODataProviderInterfaces/BOInputStreamRenderer;")]
    public class PPRProcessStreamAccess : BOInputStreamRenderer
    {
        public PPRProcessStreamAccess()
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOIOException;")]
        public virtual java.io.InputStream getInputStream(BOuid uid)
        {
            // The uid string is used unchanged, so a uid of 0311.CATProduct is searched as
            // \resources\0311.CATProduct on Windows.
            return getFile(uid.getAsString());
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/corefoundation/BODataInterfaces/BOIOException;")]
        private java.io.InputStream getFile(System.String _file)
        {
            System.String path = "";

            CATSession session = CATSession.getCurrentSession();
            if (session != null)
            {
                CATEnvironment env = session.getEnv();
                path = env.getValue("CATInstallPath", "\\");
            }

            // The path is empty when there is no current session or the variable is empty; a fixed
            // semicolon-separated list of search roots is then used.
            if (StringImpl.length(path) == 0)
                path = "E:\\users\\jdoe\\ADELE\\jdoe10wsad\\.\\intel_a;Q:\\portal9PreInt\\.\\intel_a;G:\\BSF\\.\\intel_a;";

            System.String fileSeparator = java.lang.System.getProperty("file.separator");

            System.String _regexp = fileSeparator + "resources" + fileSeparator + _file;

            java.io.File file = CATUtilities.searchFile(path, _regexp);// Ok not perfect but it works locally for now ;-)

            java.io.FileInputStream stream = null;
            if (file != null)
            {
                try
                {
                    stream = new java.io.FileInputStream(file);
                }
                catch (java.io.FileNotFoundException e)
                {
                    e.printStackTrace();
                    throw new BOIOException(e.getMessage());
                }
            }
            // The stream is null here only when the search found no file, and callers receive that
            // null.
            if (stream == null)
                java.lang.System.@out.println(">>>>>>>>>>>>>> file not found " + _regexp + " in " + path);

            return stream;
        }
    }
}
