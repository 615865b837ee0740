/*
 * Reads a project file named by the first argument with XmlSerializer, then writes one console
 * line for each further argument. Each line shows the file's type, the project details if the
 * project lists the file, and the sizes of the two icons ShellServices finds for it.
 * ProjectFileInfo receives the deserialized project together with the project file's directory.
 */
namespace Vector.ODXStudio.Example
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Xml.Serialization;
    using Vector.ODXStudio.Config;
    using Vector.ODXStudio.ProjectModel;

    /// <summary>
    /// Prints how a project file describes each given file: Example.exe &lt;project file&gt; &lt;file&gt;...
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no arguments at all it prints usage and returns 1. With only a project file,
            // the loop never runs and the program returns 0.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Example.exe <project file> <file>...");
                return 1;
            }

            ODXStudioProject project;
            using (FileStream stream = File.OpenRead(args[0]))
            {
                project = (ODXStudioProject)new XmlSerializer(typeof(ODXStudioProject)).Deserialize(stream);
            }

            // Absolute directory of the project file, for example C:\work\proj when proj\a.xml is
            // given from C:\work.
            string physicalProjectPath = Path.GetDirectoryName(Path.GetFullPath(args[0]));

            // Starts at 1 because args[0] is the project file.
            for (int i = 1; i < args.Length; i++)
            {
                ProjectFileInfo info = new ProjectFileInfo(args[i], project, physicalProjectPath);
                Console.Write("{0}: type '{1}'", info.File, info.Type);
                // Group, category, revision, CRC and timestamp are printed only when the project
                // lists the file.
                if (info.IsProjectFile)
                {
                    Console.Write(", group {0}, category {1}, revision {2}, current {3}, CRC {4}, timestamp {5}",
                        info.ItemGroup, info.Category, info.Revision, info.HasCurrentRevision, info.Crc, info.Timestamp);
                }
                else
                {
                    Console.Write(", not in the project");
                }

                Console.WriteLine(", icons {0} and {1}",
                    Size(ShellServices.GetAssociatedIcon(info.File, false, false)),
                    Size(ShellServices.GetAssociatedIcon(info.File, true, false)));
            }

            return 0;
        }

        private static string Size(Icon icon)
        {
            // A null icon prints "none". Otherwise it prints width and height, such as "16x16".
            return icon == null ? "none" : icon.Width + "x" + icon.Height;
        }
    }
}
