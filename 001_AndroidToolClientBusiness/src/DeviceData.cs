/*
 * Checks whether a VID/PID pair appears in the DeviceInfo table of the SQLite database whose
 * connection string comes from AndroidInfomation.Instance(). The answer is false when no row
 * matches and also when any step throws.
 */
using System;
using System.Data.SQLite;

namespace AndroidTool.ClientBusiness
{
    public class DeviceData
    {
        public DeviceData()
        {
        }

        public static bool CheckData(string vid, string pid)
        {
            SQLiteConnection conn = null;
            try
            {
                string sql = @"SELECT count(*) FROM DeviceInfo WHERE vid=@vid AND pid=@pid";
                // Each lookup clears every pooled SQLite connection before it opens its own
                // connection.
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().DeviceConnString);
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand();

                cmd.CommandText = sql;
                // Both values are lowercased, so a stored row matches only if it is lowercase; for
                // example, "18D1" is searched as "18d1".
                cmd.Parameters.Add(new SQLiteParameter("@pid", pid.ToLower()));
                cmd.Parameters.Add(new SQLiteParameter("@vid", vid.ToLower()));

                cmd.Connection = conn;

                int count = int.Parse(cmd.ExecuteScalar().ToString());

                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure, including a null vid or pid (whose ToLower call throws), returns
                // false, the same as not found.
                return false;
            }
            finally {
                // conn is still null if building the connection threw before the assignment.
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

    }
}
