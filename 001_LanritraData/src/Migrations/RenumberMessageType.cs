/*
 * Rewrites every Messages.Type value between two bit layouts for the sub-type, with Up moving it
 * down and Down moving it back. Each direction opens its own connection from the ModelContext
 * connection string, so its updates run as soon as Up or Down is called. Each reads all ID and
 * Type pairs into memory, then runs one parameterised UPDATE per row.
 */
namespace Lanritra.Data.Migrations
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.Entity.Migrations;
    using System.Data.SqlClient;

    // This class executes custom SQL and so cannot be generated.
    public partial class RenumberMessageType : DbMigration
    {
		/// <summary>
		/// Moves the sub-type in Type from the top byte to bits 16 and up, keeping the low 16 bits.
		/// For example, 0x03000005 becomes 0x00030005.
		/// </summary>
		public override void Up() {
			using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ModelContext"].ConnectionString)) {
				using (SqlCommand readCommand = connection.CreateCommand())
				using (SqlCommand writeCommand = connection.CreateCommand()) {
					connection.Open();

					readCommand.CommandText = "SELECT ID, Type FROM Messages";
					readCommand.CommandType = CommandType.Text;

					writeCommand.CommandText = "UPDATE Messages SET Type=@type WHERE ID=@id";
					writeCommand.CommandType = CommandType.Text;
					SqlParameter idParameter = writeCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int));
					SqlParameter typeParameter = writeCommand.Parameters.Add(new SqlParameter("@type", SqlDbType.Int));

					// The rows are buffered here because the update runs on the same connection,
					// which cannot execute another command while this reader is open unless
					// multiple active result sets are enabled.
					List<KeyValuePair<int, int>> changes = new List<KeyValuePair<int, int>>();
					using (SqlDataReader reader = readCommand.ExecuteReader()) {
						while (reader.Read()) {
							int id = reader.GetInt32(0);
							int type = reader.GetInt32(1);
							changes.Add(new KeyValuePair<int, int>(id, type));
						}
					}
					// The two parameters are created once and reused, getting new values on each
					// pass of the loop.
					foreach (KeyValuePair<int, int> change in changes) {
						int id = change.Key;
						int oldType = change.Value;
						int subType = oldType >> 24;
						// Bits 16 to 23 of the value would overlap the sub-type after the shift, so
						// only the low 16 bits are kept, as Down keeps them.
						int valType = oldType & 0x0000FFFF;
						// The subtype 3 from 0x03000005 shifts to 0x00030000, and OR with the low
						// half 0x0005 gives 0x00030005.
						int type = subType << 16 | valType;

						idParameter.Value = id;
						typeParameter.Value = type;

						writeCommand.ExecuteNonQuery();
					}
				}
			}
		}
        
        public override void Down()
        {
			// Down mirrors Up step for step and differs only in the shift amounts.
			using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ModelContext"].ConnectionString)) {
				using (SqlCommand readCommand = connection.CreateCommand())
				using (SqlCommand writeCommand = connection.CreateCommand()) {
					connection.Open();

					readCommand.CommandText = "SELECT ID, Type FROM Messages";
					readCommand.CommandType = CommandType.Text;

					writeCommand.CommandText = "UPDATE Messages SET Type=@type WHERE ID=@id";
					writeCommand.CommandType = CommandType.Text;
					SqlParameter idParameter = writeCommand.Parameters.Add(new SqlParameter("@id", SqlDbType.Int));
					SqlParameter typeParameter = writeCommand.Parameters.Add(new SqlParameter("@type", SqlDbType.Int));

					// As in Up, all rows are read before any update, since the reader has to close
					// before writeCommand can run on this connection.
					List<KeyValuePair<int, int>> changes = new List<KeyValuePair<int, int>>();
					using (SqlDataReader reader = readCommand.ExecuteReader()) {
						while (reader.Read()) {
							int id = reader.GetInt32(0);
							int type = reader.GetInt32(1);
							changes.Add(new KeyValuePair<int, int>(id, type));
						}
					}

					foreach (KeyValuePair<int, int> change in changes) {
						int id = change.Key;
						int oldType = change.Value;
						// Shifting right by 16 takes everything above the low half as the
						// sub-type. For example, 0x00030005 gives 3, and 3 << 24 | 0x0005 restores
						// 0x03000005.
						int subType = oldType >> 16;
						int valType = oldType & 0x0000FFFF;
						int type = subType << 24 | valType;

						idParameter.Value = id;
						typeParameter.Value = (MessageType)type;

						writeCommand.ExecuteNonQuery();
					}
				}
			}
		}
    }
}
