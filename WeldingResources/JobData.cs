/*
 * Reads the job XML embedded in this assembly, either parsed into an XmlDocument or as a raw
 * stream. Both methods look the resource up under the namespace of the instance's runtime type,
 * and both throw FileNotFoundException when it is absent.
 */
using System;

using System.Reflection;
using System.Xml;
using System.IO;

namespace WeldingResources
{
    /// <summary>
    /// This class is the Job data model object.
    /// </summary>
    public class JobData
    {
        /// <summary>
        /// Resolved relative to that namespace, so for this class the lookup is
        /// WeldingResources.JobData.xml.
        /// </summary>
        const string strFileName = @"JobData.xml";

        public XmlDocument GetXMLDocument()
        {
            Assembly resourcesAssembly = Assembly.GetExecutingAssembly();
            // A missing resource yields null here rather than an exception, hence the check below.
            Stream stream = resourcesAssembly.GetManifestResourceStream(this.GetType(), strFileName);

            XmlDocument jobs = new XmlDocument();
            try
            {
                if (stream == null)
                {
                    throw new System.IO.FileNotFoundException("Couldnot find embedded mappings resource file.", strFileName);
                }

                jobs.Load(stream);

            }
            catch (System.Exception ex)
            {

                throw ex;
            }
            finally
            {
                // Disposed whether loading succeeded or failed, so the returned document holds no
                // open stream.
                if (stream != null) stream.Dispose();
            }

            return jobs;


        }

        public Stream GetXMLStream()
        {
            Assembly resourcesAssembly = Assembly.GetExecutingAssembly();
            Stream stream = resourcesAssembly.GetManifestResourceStream(this.GetType(), strFileName);

            try
            {
                if (stream == null)
                {
                    throw new System.IO.FileNotFoundException("Couldnot find embedded mappings resource file.", strFileName);
                }


            }
            catch (System.Exception ex)
            {

                throw ex;
            }

            // The caller owns this open stream and must dispose it.
            return stream;


        }



    }
}
