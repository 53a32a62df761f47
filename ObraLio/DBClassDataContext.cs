/*
 * A LINQ to SQL data context for the ASPNETDB database that exposes the membership tables and the
 * course tables (subjects, stages, solutions, enrolments, news) as queryable Table properties.
 * Each constructor hands a connection and a mapping source to DataContext, then calls the
 * OnCreated partial hook. When no implementation of OnCreated exists, the language removes those
 * calls.
 */
namespace ObraLio
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ASPNETDB")]
	public partial class DBClassDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so every instance built without an explicit mapping source shares one
		/// attribute-based mapping, read from the mapping attributes on the entity classes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		partial void OnCreated();
		
    /// <summary>
    /// Reads the ASPNETDBConnectionString entry from configuration. If that entry is missing, the
    /// indexer yields null and reading ConnectionString throws NullReferenceException.
    /// </summary>
    public DBClassDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["ASPNETDBConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public DBClassDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DBClassDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DBClassDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DBClassDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// GetTable only returns a query root. No rows are fetched until a query over it is
		/// enumerated.
		/// </summary>
		public System.Data.Linq.Table<aspnet_User> aspnet_Users
		{
			get
			{
				return this.GetTable<aspnet_User>();
			}
		}
		
		public System.Data.Linq.Table<aspnet_Membership> aspnet_Memberships
		{
			get
			{
				return this.GetTable<aspnet_Membership>();
			}
		}
		
		public System.Data.Linq.Table<Etapa> Etapas
		{
			get
			{
				return this.GetTable<Etapa>();
			}
		}
		
		public System.Data.Linq.Table<Ziadosti> Ziadostis
		{
			get
			{
				return this.GetTable<Ziadosti>();
			}
		}
		
		public System.Data.Linq.Table<Predmet> Predmets
		{
			get
			{
				return this.GetTable<Predmet>();
			}
		}
		
		public System.Data.Linq.Table<RiesenieDB> RiesenieDBs
		{
			get
			{
				return this.GetTable<RiesenieDB>();
			}
		}
		
		public System.Data.Linq.Table<StudentPredmet> StudentPredmets
		{
			get
			{
				return this.GetTable<StudentPredmet>();
			}
		}
		
		public System.Data.Linq.Table<Novinka> Novinkas
		{
			get
			{
				return this.GetTable<Novinka>();
			}
		}
	}
}
