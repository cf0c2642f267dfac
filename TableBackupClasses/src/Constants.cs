/*
 * Defines string constants naming the computer name, instance name, SQL port and export path
 * elements.
 */
namespace TableBackup.Classes
{
    public static class Constants
    {
        public const string ElementComputerName = "ComputerName";
        public const string ElementInstanceName = "InstanceName";
        public const string ElementPort = "SQLPort";
        public const string ElementPath = "ExportPath";
    }
}
