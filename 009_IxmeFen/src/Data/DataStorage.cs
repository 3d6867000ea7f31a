/*
 * Lazily creates one shared DataStorage instance the first time Current is read.
 */
namespace IxmeFen.Data
{
    public class DataStorage
    {
        static private DataStorage s_current;
        static public DataStorage Current { get { return s_current ?? (s_current = new DataStorage()); } }
    }
}
