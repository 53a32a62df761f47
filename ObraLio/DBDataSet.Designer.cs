namespace ObraLio.DBDataSetTableAdapters
{
    /// <summary>
    /// Table adapter over dbo.Ziadosti; only the insert that the member page calls.
    /// </summary>
    public partial class ZiadostiTableAdapter : global::System.ComponentModel.Component
    {
        public virtual int Insert(global::System.Guid Ziadostid, string UserName, string Rola, global::System.Nullable<bool> Zamietnuty)
        {
            using (global::System.Data.SqlClient.SqlConnection connection = new global::System.Data.SqlClient.SqlConnection(global::System.Configuration.ConfigurationManager.ConnectionStrings["ASPNETDBConnectionString"].ConnectionString))
            using (global::System.Data.SqlClient.SqlCommand command = new global::System.Data.SqlClient.SqlCommand("INSERT INTO [dbo].[Ziadosti] ([Ziadostid], [UserName], [Rola], [Zamietnuty]) VALUES (@Ziadostid, @UserName, @Rola, @Zamietnuty)", connection))
            {
                command.Parameters.Add("@Ziadostid", global::System.Data.SqlDbType.UniqueIdentifier).Value = Ziadostid;
                command.Parameters.Add("@UserName", global::System.Data.SqlDbType.NVarChar, 256).Value = (object)UserName ?? global::System.DBNull.Value;
                command.Parameters.Add("@Rola", global::System.Data.SqlDbType.NVarChar, 50).Value = (object)Rola ?? global::System.DBNull.Value;
                command.Parameters.Add("@Zamietnuty", global::System.Data.SqlDbType.Bit).Value = Zamietnuty.HasValue ? (object)Zamietnuty.Value : global::System.DBNull.Value;
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
