/*
 * Reads and writes rows of the downloaderinfo table in the SQLite database named by
 * AndroidInfomation.Instance().InstallConnString, mapping each row to and from a MarketInstaller.
 * Every method is static and self-contained: it clears all connection pools, opens a new
 * connection, runs one parameterized command, and closes and disposes that connection in finally.
 * No connection or state is shared between calls, so they can be made in any order. Exceptions
 * never reach the caller; each method returns a fallback value instead (false, 0, null, or the
 * list built so far).
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 安装CRUD操作
    /// </summary>
    public class InstallData
    {

        /// <summary>
        /// 判断是否已经存在
        /// </summary>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public static bool HaveExist(Int32 itemid)
        {
            // Starts false, so any failure before the count is read reports the item as absent.
            Boolean result = false;
            SQLiteConnection conn = null;
            try
            {
                //数据库连接语句
                String sqlCmd = "select count(*) from downloaderinfo where ItemID = @ItemID";
                // Clearing every pooled connection before opening means each call works on a
                // freshly opened connection rather than a reused one. Every method in this class
                // begins with the same step.
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL SELECT命令对象，用于从数据库中取出数据
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                // The ItemID is bound as a parameter rather than written into the SQL text, so the
                // statement text is the same for every id.
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", itemid));
                sqlCommand.Connection = conn;
                // 执行数据源查询

                Int32 count = Convert.ToInt32(sqlCommand.ExecuteScalar());
                // True for one or more matching rows, so duplicate rows for an ItemID still give
                // true. For example, a count of 0 returns false and a count of 3 returns true.
                if (count > 0)
                {
                    result = true;
                }
               
                
            }
            catch (Exception ex)
            {
                // Any failure, whether a failed open, a missing table or a bad connection string,
                // is reported exactly like a missing row, so callers cannot tell the two apart.
                result = false;
                
            }
            finally
            {
                // conn stays null when the constructor or the connection-string lookup throws, so
                // only a connection that was actually created is closed and disposed.
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// 更新下载表条目
        /// </summary>
        /// <param name="item"></param>
        public static void UpdateDownloaderItem(MarketInstaller item )
        {
            // Overwrites the descriptive columns of every row whose ItemID equals item.ItemID.
            // Status, Progress and VerCode keep their stored values. When no row matches, nothing
            // changes and no error is raised; any exception is swallowed, so callers get no signal
            // of failure.
            SQLiteConnection conn = null;
            try
            {
                //数据库连接语句
                String sqlCmd = "update downloaderinfo set ";
                // The SET clause is assembled across these lines. Each fragment ends with a comma
                // or a space so that the joined text stays valid SQL; keep that when adding or
                // removing a column.
                sqlCmd += "ItemName=@ItemName,DownloadUrl=@DownloadUrl,DownloadSize=@DownloadSize,";
                sqlCmd += "ItemTypeID=@ItemTypeID,ImageUrl=@ImageUrl,MD5=@MD5,CreateTime=@CreateTime,";
                sqlCmd += "Version=@Version,SavePath=@SavePath,PackageName=@PackageName ";
                sqlCmd += "where ItemID=@ItemID";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL 命令对象
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", item.ItemID));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemName", item.ItemName));
                sqlCommand.Parameters.Add(new SQLiteParameter("@DownloadUrl", item.DownloadUrl));
                sqlCommand.Parameters.Add(new SQLiteParameter("@DownloadSize", item.DownloadSize));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemTypeID", item.ItemTypeID));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ImageUrl", item.ImageUrl));
                sqlCommand.Parameters.Add(new SQLiteParameter("@MD5", item.MD5));
                sqlCommand.Parameters.Add(new SQLiteParameter("@Progress", item.Progress));
                sqlCommand.Parameters.Add(new SQLiteParameter("@CreateTime", item.CreateTime));
                sqlCommand.Parameters.Add(new SQLiteParameter("@Version", item.Version));
              
                sqlCommand.Parameters.Add(new SQLiteParameter("@SavePath", item.SavePath));
                sqlCommand.Parameters.Add(new SQLiteParameter("@PackageName", item.PackageName));
                // The command only gets its connection here, after the connection has been opened.
                // ExecuteNonQuery needs an open connection attached.
                sqlCommand.Connection = conn;
                // 执行数据源查询
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
              
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
        }



        #region add
        /// <summary>
        /// 安装库存数据
        /// </summary>
        /// <param name="item">库存数据结构</param>
        /// <returns></returns>
        public static Int32 AddDownloaderItem(MarketInstaller item)
        {
            // Stays 0 when anything fails, so 0 is what callers see for an insert that did not
            // happen.
            Int32 result = 0 ;
            SQLiteConnection conn = null;
            try
            {
                String sqlCmd = "insert into downloaderinfo (ItemID,ItemName,DownloadUrl,DownloadSize,ItemTypeID,";
                sqlCmd += "Status,ImageUrl,MD5,Progress,CreateTime,Version,SavePath,PackageName,VerCode) ";
                sqlCmd += " VALUES(@ItemID,@ItemName,@DownloadUrl,@DownloadSize,@ItemTypeID,";
                // The trailing SELECT last_insert_rowid() runs in the same command on the same
                // connection, so it reports the rowid of this insert; last_insert_rowid is tracked
                // per connection, and a separate connection would not see it. That rowid, not
                // item.ItemID, is what the method returns.
                sqlCmd += "@Status,@ImageUrl,@MD5,@Progress,@CreateTime,@Version,@SavePath,@PackageName,@VerCode); SELECT last_insert_rowid()";
                // 数据连接
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL 命令对象
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", item.ItemID));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemName", item.ItemName));
                sqlCommand.Parameters.Add(new SQLiteParameter("@DownloadUrl", item.DownloadUrl));
                sqlCommand.Parameters.Add(new SQLiteParameter("@DownloadSize", item.DownloadSize));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemTypeID", item.ItemTypeID));
                // Unlike UpdateDownloaderItem, the insert writes Status, Progress and VerCode as
                // well. This call is the only place in the class that sets Status and VerCode from
                // a MarketInstaller.
                sqlCommand.Parameters.Add(new SQLiteParameter("@Status", item.Status));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ImageUrl", item.ImageUrl));
                sqlCommand.Parameters.Add(new SQLiteParameter("@MD5", item.MD5));
                sqlCommand.Parameters.Add(new SQLiteParameter("@Progress", item.Progress));
                sqlCommand.Parameters.Add(new SQLiteParameter("@CreateTime", item.CreateTime));
                sqlCommand.Parameters.Add(new SQLiteParameter("@Version", item.Version));

                sqlCommand.Parameters.Add(new SQLiteParameter("@SavePath", item.SavePath));
                sqlCommand.Parameters.Add(new SQLiteParameter("@PackageName", item.PackageName));
                sqlCommand.Parameters.Add(new SQLiteParameter("@VerCode", item.VerCode));

               
               
                // 数据源
                sqlCommand.Connection = conn;
 
                // 执行数据源查询
                string newId = sqlCommand .ExecuteScalar().ToString();
                // The scalar is turned into text and parsed back: a rowid of 17 becomes "17" and
                // then 17. A null scalar or non-integer text throws, control lands in the catch,
                // and result stays 0.
                result = int.Parse(newId);
            }
            catch (Exception ex)
            {
               
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return result;
        }
        #endregion



        /// <summary>
        /// 删除下载列表
        /// </summary>
        /// <param name="itemId"></param>
        public static Boolean DeleteDownloaderItem(Int32 itemId)
        {
            // Becomes true once the DELETE has executed. That means the statement ran, not that a
            // row was removed: an ItemID with no row still returns true, and every row sharing the
            // ItemID is deleted.
            Boolean result = false;
            SQLiteConnection conn = null;
            try
            {
                //数据库连接语句
                String sqlCmd = "delete from downloaderinfo where ItemID=@ItemID";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL 命令对象
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", itemId));
                sqlCommand.Connection = conn;
                // 执行数据源查询
                sqlCommand.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception, from opening the connection or from executing, makes the method
                // return false.
                result = false;
              
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return result;
        }


        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public static Boolean InsertProgress(Int32 itemId, Int32 progress)
        {
            // Issues an UPDATE on existing rows and never inserts. With no matching row it changes
            // nothing and still returns true; only an exception yields false.
            Boolean result = false;
            SQLiteConnection conn = null;
            try
            {
                //数据库连接语句
                String sqlCmd = "update downloaderinfo set Progress=@Progress where ItemID=@ItemID";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL 命令对象
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                // progress is stored as given, with no range check. The get methods read the same
                // column back through Convert.ToInt32.
                sqlCommand.Parameters.Add(new SQLiteParameter("@Progress", progress));
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", itemId));
                sqlCommand.Connection = conn;
                // 执行数据源查询
                sqlCommand.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
               
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return result;
        }


        /// <summary>
        /// 设置下载状态为 已完成
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static Boolean SetSuccess(Int32 itemId)
        {
            Boolean result = false;
            SQLiteConnection conn = null;
            try
            {
                //数据库连接语句
                String sqlCmd = "update downloaderinfo set Status=2 where ItemID=@ItemID";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL 命令对象
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", itemId));
                sqlCommand.Connection = conn;
                // 执行数据源查询
                sqlCommand.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
               
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// 读取唯一库存项目
        /// </summary>
        /// <returns></returns>
        public static MarketInstaller getItemById(Int32 itemid)
        {
            SQLiteConnection conn = null;
            // Stays null both when no row matches and when any step fails, so null is the single
            // signal for both cases.
            MarketInstaller item = null;
            try
            {
                //数据库连接语句
                String sqlCmd = "SELECT "
                + " ItemID,ItemName,DownloadUrl,DownloadSize,ItemTypeID,Status,ImageUrl,MD5,Progress,"
                + " CreateTime,Version,SavePath,PackageName,VerCode"
                +" FROM downloaderinfo where ItemID=@ItemID";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL SELECT命令对象，用于从数据库中取出数据
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Parameters.Add(new SQLiteParameter("@ItemID", itemid));
                sqlCommand.Connection = conn;
                // 执行数据源查询
                SQLiteDataReader reader = sqlCommand.ExecuteReader();
                if (reader != null)
                {
                    // Only the first row is read. If several rows share the ItemID, the others are
                    // ignored, and which one comes first is up to SQLite because the query has no
                    // ORDER BY.
                    if (reader.Read())
                    {
                        item = new MarketInstaller();
                        // Convert.ToInt32 throws on a NULL column value, sending control to the
                        // catch, while ToString on a NULL yields an empty string. So a NULL in
                        // ItemID, ItemTypeID, Status or Progress makes the lookup fail, but a NULL
                        // text column does not.
                        item.ItemID = Convert.ToInt32(reader["ItemID"]);
                        item.ItemName = reader["ItemName"].ToString();
                        item.DownloadUrl = reader["DownloadUrl"].ToString();
                        item.DownloadSize = reader["DownloadSize"].ToString();
                        item.ItemTypeID = Convert.ToInt32(reader["ItemTypeID"]);

                        // The stored integer is cast straight to EDownloadSqliteStatus, with no
                        // check that it names a defined member.
                        item.Status = (EDownloadSqliteStatus)Convert.ToInt32(reader["Status"]);
                        item.ImageUrl = reader["ImageUrl"].ToString();
                        item.MD5 = reader["MD5"].ToString();
                        item.Progress = Convert.ToInt32(reader["Progress"]);
                        item.CreateTime = reader["CreateTime"].ToString();
                        item.Version = reader["Version"].ToString();

                        item.SavePath = reader["SavePath"].ToString();
                        item.PackageName = reader["PackageName"].ToString();
                        item.VerCode = reader["VerCode"].ToString();

                       
                    }
                }
            }
            catch (Exception ex)
            {
                // item was assigned before its fields were filled, so a failure halfway through
                // mapping is discarded here rather than returned half-filled.
                item = null;
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return item;
        }





        /// <summary>
        /// Returns every row whose Status is 2 or 5, ordered by CreateTime descending as SQLite
        /// compares the stored values. The list is empty when no row matches or when the query
        /// fails before the first row is read.
        /// </summary>
        public static List<MarketInstaller> getDoneItemList()
        {
            SQLiteConnection conn = null;
            // The list is created before the try, so a failure still returns a non-null list
            // holding whatever rows were mapped before the exception.
            List<MarketInstaller> items = new List<MarketInstaller>();
            try
            {
                //数据库连接语句
                String sqlCmd = "SELECT "
                + " ItemID,ItemName,DownloadUrl,DownloadSize,ItemTypeID,Status,ImageUrl,MD5,Progress,"
                + " CreateTime,Version,SavePath,PackageName,VerCode"
                + " FROM downloaderinfo where Status in(2,5) order by CreateTime desc";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL SELECT命令对象，用于从数据库中取出数据
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Connection = conn;
                // 执行数据源查询
                SQLiteDataReader reader = sqlCommand.ExecuteReader();
                if (reader != null)
                {
                    // Each row is mapped with the same conversions as getItemById. A NULL in an
                    // integer column throws, ends the loop early via the catch, and leaves the
                    // rows read so far in the result.
                    while (reader.Read())
                    {
                        MarketInstaller item = new MarketInstaller();
                        item.ItemID = Convert.ToInt32(reader["ItemID"]);
                        item.ItemName = reader["ItemName"].ToString();
                        item.DownloadUrl = reader["DownloadUrl"].ToString();
                        item.DownloadSize = reader["DownloadSize"].ToString();
                        item.ItemTypeID = Convert.ToInt32(reader["ItemTypeID"]);

                        item.Status = (EDownloadSqliteStatus)Convert.ToInt32(reader["Status"]);
                        item.ImageUrl = reader["ImageUrl"].ToString();
                        item.MD5 = reader["MD5"].ToString();
                        item.Progress = Convert.ToInt32(reader["Progress"]);
                        item.CreateTime = reader["CreateTime"].ToString();
                        item.Version = reader["Version"].ToString();

                        item.SavePath = reader["SavePath"].ToString();
                        item.PackageName = reader["PackageName"].ToString();
                        item.VerCode = reader["VerCode"].ToString();

                        items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return items;
        }


        /// <summary>
        /// 读取全部库存项目
        /// </summary>
        /// <returns></returns>
        public static List<MarketInstaller> getItemList()
        {
            SQLiteConnection conn = null;
            // Same partial-result rule as getDoneItemList: rows mapped before an exception remain
            // in the returned list, and a failed open returns it empty.
            List<MarketInstaller> items = new List<MarketInstaller>();
            try
            {
                //数据库连接语句
                String sqlCmd = "SELECT "
                + " ItemID,ItemName,DownloadUrl,DownloadSize,ItemTypeID,Status,ImageUrl,MD5,Progress,"
                + " CreateTime,Version,SavePath,PackageName,VerCode"
                + " FROM downloaderinfo order by CreateTime asc";
                SQLiteConnection.ClearAllPools();
                conn = new SQLiteConnection(AndroidInfomation.Instance().InstallConnString);
                conn.Open();
                // SQL SELECT命令对象，用于从数据库中取出数据
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.CommandText = sqlCmd;
                sqlCommand.Connection = conn;
                // 执行数据源查询
                SQLiteDataReader reader = sqlCommand.ExecuteReader();
                if (reader != null)
                {
                    // Reads every row with no filter, lowest CreateTime first under SQLite's
                    // ordering of the stored values. This is the reverse of the order
                    // getDoneItemList uses.
                    while (reader.Read())
                    {
                        MarketInstaller item = new MarketInstaller();
                        item.ItemID = Convert.ToInt32(reader["ItemID"]);
                        item.ItemName = reader["ItemName"].ToString();
                        item.DownloadUrl = reader["DownloadUrl"].ToString();
                        item.DownloadSize = reader["DownloadSize"].ToString();
                        item.ItemTypeID = Convert.ToInt32(reader["ItemTypeID"]);

                        item.Status = (EDownloadSqliteStatus)Convert.ToInt32(reader["Status"]);
                        item.ImageUrl = reader["ImageUrl"].ToString();
                        item.MD5 = reader["MD5"].ToString();
                        item.Progress = Convert.ToInt32(reader["Progress"]);
                        item.CreateTime = reader["CreateTime"].ToString();
                        item.Version = reader["Version"].ToString();

                        item.SavePath = reader["SavePath"].ToString();
                        item.PackageName = reader["PackageName"].ToString();
                        item.VerCode = reader["VerCode"].ToString();

                        items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
               
            }
            finally
            {
                if (null != conn)
                {
                    // 释放资源
                    conn.Close();
                    conn.Dispose();
                }
            }
            return items;
        }
    }
}
