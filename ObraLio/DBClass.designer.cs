#pragma warning disable 1591

namespace ObraLio
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Etapa")]
	public class Etapa : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _EtapaId;
		
		private string _Nazov;
		
		private System.DateTime _Deadline;
		
		private string _Popis;
		
		private System.Guid _PredmetId;

		private EntitySet<RiesenieDB> _RiesenieDBs;
		
		private EntityRef<Predmet> _Predmet;

		public Etapa()
		{
			this._RiesenieDBs = new EntitySet<RiesenieDB>(new Action<RiesenieDB>(this.attach_RiesenieDBs), new Action<RiesenieDB>(this.detach_RiesenieDBs));
			this._Predmet = default(EntityRef<Predmet>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EtapaId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid EtapaId
		{
			get
			{
				return this._EtapaId;
			}
			set
			{
				if ((this._EtapaId != value))
				{
					this.SendPropertyChanging();
					this._EtapaId = value;
					this.SendPropertyChanged("EtapaId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazov", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Nazov
		{
			get
			{
				return this._Nazov;
			}
			set
			{
				if ((this._Nazov != value))
				{
					this.SendPropertyChanging();
					this._Nazov = value;
					this.SendPropertyChanged("Nazov");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deadline", DbType="DateTime NOT NULL")]
		public System.DateTime Deadline
		{
			get
			{
				return this._Deadline;
			}
			set
			{
				if ((this._Deadline != value))
				{
					this.SendPropertyChanging();
					this._Deadline = value;
					this.SendPropertyChanged("Deadline");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Popis", DbType="NVarChar(256)")]
		public string Popis
		{
			get
			{
				return this._Popis;
			}
			set
			{
				if ((this._Popis != value))
				{
					this.SendPropertyChanging();
					this._Popis = value;
					this.SendPropertyChanged("Popis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PredmetId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PredmetId
		{
			get
			{
				return this._PredmetId;
			}
			set
			{
				if ((this._PredmetId != value))
				{
					if (this._Predmet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PredmetId = value;
					this.SendPropertyChanged("PredmetId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Etapa_RiesenieDB", Storage="_RiesenieDBs", ThisKey="EtapaId", OtherKey="EtapaId")]
		public EntitySet<RiesenieDB> RiesenieDBs
		{
			get
			{
				return this._RiesenieDBs;
			}
			set
			{
				this._RiesenieDBs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Predmet_Etapa", Storage="_Predmet", ThisKey="PredmetId", OtherKey="PredmetId", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Predmet Predmet
		{
			get
			{
				return this._Predmet.Entity;
			}
			set
			{
				Predmet previousValue = this._Predmet.Entity;
				if (((previousValue != value) 
							|| (this._Predmet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Predmet.Entity = null;
						previousValue.Etapas.Remove(this);
					}
					this._Predmet.Entity = value;
					if ((value != null))
					{
						value.Etapas.Add(this);
						this._PredmetId = value.PredmetId;
					}
					else
					{
						this._PredmetId = default(System.Guid);
					}
					this.SendPropertyChanged("Predmet");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_RiesenieDBs(RiesenieDB entity)
		{
			this.SendPropertyChanging();
			entity.Etapa = this;
		}
		
		private void detach_RiesenieDBs(RiesenieDB entity)
		{
			this.SendPropertyChanging();
			entity.Etapa = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Ziadosti")]
	public class Ziadosti : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Ziadostid;
		
		private string _UserName;
		
		private string _Rola;
		
		private System.Nullable<bool> _Zamietnuty;

		private EntityRef<aspnet_User> _aspnet_User;

		public Ziadosti()
		{
			this._aspnet_User = default(EntityRef<aspnet_User>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ziadostid", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Ziadostid
		{
			get
			{
				return this._Ziadostid;
			}
			set
			{
				if ((this._Ziadostid != value))
				{
					this.SendPropertyChanging();
					this._Ziadostid = value;
					this.SendPropertyChanged("Ziadostid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					if (this._aspnet_User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rola", DbType="NVarChar(50)")]
		public string Rola
		{
			get
			{
				return this._Rola;
			}
			set
			{
				if ((this._Rola != value))
				{
					this.SendPropertyChanging();
					this._Rola = value;
					this.SendPropertyChanged("Rola");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zamietnuty", DbType="Bit")]
		public System.Nullable<bool> Zamietnuty
		{
			get
			{
				return this._Zamietnuty;
			}
			set
			{
				if ((this._Zamietnuty != value))
				{
					this.SendPropertyChanging();
					this._Zamietnuty = value;
					this.SendPropertyChanged("Zamietnuty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_Ziadosti", Storage="_aspnet_User", ThisKey="UserName", OtherKey="UserName", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public aspnet_User aspnet_User
		{
			get
			{
				return this._aspnet_User.Entity;
			}
			set
			{
				aspnet_User previousValue = this._aspnet_User.Entity;
				if (((previousValue != value) 
							|| (this._aspnet_User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._aspnet_User.Entity = null;
						previousValue.Ziadostis.Remove(this);
					}
					this._aspnet_User.Entity = value;
					if ((value != null))
					{
						value.Ziadostis.Add(this);
						this._UserName = value.UserName;
					}
					else
					{
						this._UserName = default(string);
					}
					this.SendPropertyChanged("aspnet_User");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Predmet")]
	public class Predmet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _PredmetId;
		
		private string _Nazov;
		
		private string _Popis;
		
		private string _VeduciName;

		private EntitySet<Etapa> _Etapas;
		
		private EntitySet<StudentPredmet> _StudentPredmets;
		
		private EntitySet<Novinka> _Novinkas;
		
		private EntityRef<aspnet_User> _aspnet_User;

		public Predmet()
		{
			this._Etapas = new EntitySet<Etapa>(new Action<Etapa>(this.attach_Etapas), new Action<Etapa>(this.detach_Etapas));
			this._StudentPredmets = new EntitySet<StudentPredmet>(new Action<StudentPredmet>(this.attach_StudentPredmets), new Action<StudentPredmet>(this.detach_StudentPredmets));
			this._Novinkas = new EntitySet<Novinka>(new Action<Novinka>(this.attach_Novinkas), new Action<Novinka>(this.detach_Novinkas));
			this._aspnet_User = default(EntityRef<aspnet_User>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PredmetId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid PredmetId
		{
			get
			{
				return this._PredmetId;
			}
			set
			{
				if ((this._PredmetId != value))
				{
					this.SendPropertyChanging();
					this._PredmetId = value;
					this.SendPropertyChanged("PredmetId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nazov", DbType="NVarChar(256)")]
		public string Nazov
		{
			get
			{
				return this._Nazov;
			}
			set
			{
				if ((this._Nazov != value))
				{
					this.SendPropertyChanging();
					this._Nazov = value;
					this.SendPropertyChanged("Nazov");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Popis", DbType="NVarChar(256)")]
		public string Popis
		{
			get
			{
				return this._Popis;
			}
			set
			{
				if ((this._Popis != value))
				{
					this.SendPropertyChanging();
					this._Popis = value;
					this.SendPropertyChanged("Popis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VeduciName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string VeduciName
		{
			get
			{
				return this._VeduciName;
			}
			set
			{
				if ((this._VeduciName != value))
				{
					if (this._aspnet_User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VeduciName = value;
					this.SendPropertyChanged("VeduciName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Predmet_Etapa", Storage="_Etapas", ThisKey="PredmetId", OtherKey="PredmetId")]
		public EntitySet<Etapa> Etapas
		{
			get
			{
				return this._Etapas;
			}
			set
			{
				this._Etapas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Predmet_StudentPredmet", Storage="_StudentPredmets", ThisKey="PredmetId", OtherKey="PredmetId")]
		public EntitySet<StudentPredmet> StudentPredmets
		{
			get
			{
				return this._StudentPredmets;
			}
			set
			{
				this._StudentPredmets.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Predmet_Novinka", Storage="_Novinkas", ThisKey="PredmetId", OtherKey="PredmetId")]
		public EntitySet<Novinka> Novinkas
		{
			get
			{
				return this._Novinkas;
			}
			set
			{
				this._Novinkas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_Predmet", Storage="_aspnet_User", ThisKey="VeduciName", OtherKey="UserName", IsForeignKey=true)]
		public aspnet_User aspnet_User
		{
			get
			{
				return this._aspnet_User.Entity;
			}
			set
			{
				aspnet_User previousValue = this._aspnet_User.Entity;
				if (((previousValue != value) 
							|| (this._aspnet_User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._aspnet_User.Entity = null;
						previousValue.Predmets.Remove(this);
					}
					this._aspnet_User.Entity = value;
					if ((value != null))
					{
						value.Predmets.Add(this);
						this._VeduciName = value.UserName;
					}
					else
					{
						this._VeduciName = default(string);
					}
					this.SendPropertyChanged("aspnet_User");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Etapas(Etapa entity)
		{
			this.SendPropertyChanging();
			entity.Predmet = this;
		}
		
		private void detach_Etapas(Etapa entity)
		{
			this.SendPropertyChanging();
			entity.Predmet = null;
		}

		private void attach_StudentPredmets(StudentPredmet entity)
		{
			this.SendPropertyChanging();
			entity.Predmet = this;
		}
		
		private void detach_StudentPredmets(StudentPredmet entity)
		{
			this.SendPropertyChanging();
			entity.Predmet = null;
		}

		
		private void attach_Novinkas(Novinka entity)
		{
			this.SendPropertyChanging();
			entity.Predmet = this;
		}
		
		private void detach_Novinkas(Novinka entity)
		{
			this.SendPropertyChanging();
			entity.Predmet = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Riesenie")]
	public class RiesenieDB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _RiesenieId;
		
		private string _UserName;
		
		private System.Guid _EtapaId;
		
		private System.DateTime _Cas;
		
		private bool _Neskoro;
		
		private string _Popis;
		
		private bool _Uzamknute;
		
		private bool _Opravene;
		
		private double _Body;
		
		private string _Opravil;
		
		private string _Subor;
		
		private string _ContentType;
		
		private string _Cesta;

		private EntityRef<aspnet_User> _aspnet_User;
		
		private EntityRef<aspnet_User> _aspnet_User1;
		
		private EntityRef<Etapa> _Etapa;

		public RiesenieDB()
		{
			this._aspnet_User = default(EntityRef<aspnet_User>);
			this._aspnet_User1 = default(EntityRef<aspnet_User>);
			this._Etapa = default(EntityRef<Etapa>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RiesenieId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid RiesenieId
		{
			get
			{
				return this._RiesenieId;
			}
			set
			{
				if ((this._RiesenieId != value))
				{
					this.SendPropertyChanging();
					this._RiesenieId = value;
					this.SendPropertyChanged("RiesenieId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					if (this._aspnet_User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EtapaId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid EtapaId
		{
			get
			{
				return this._EtapaId;
			}
			set
			{
				if ((this._EtapaId != value))
				{
					if (this._Etapa.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EtapaId = value;
					this.SendPropertyChanged("EtapaId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cas", DbType="DateTime NOT NULL")]
		public System.DateTime Cas
		{
			get
			{
				return this._Cas;
			}
			set
			{
				if ((this._Cas != value))
				{
					this.SendPropertyChanging();
					this._Cas = value;
					this.SendPropertyChanged("Cas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Neskoro", DbType="Bit NOT NULL")]
		public bool Neskoro
		{
			get
			{
				return this._Neskoro;
			}
			set
			{
				if ((this._Neskoro != value))
				{
					this.SendPropertyChanging();
					this._Neskoro = value;
					this.SendPropertyChanged("Neskoro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Popis", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Popis
		{
			get
			{
				return this._Popis;
			}
			set
			{
				if ((this._Popis != value))
				{
					this.SendPropertyChanging();
					this._Popis = value;
					this.SendPropertyChanged("Popis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uzamknute", DbType="Bit NOT NULL")]
		public bool Uzamknute
		{
			get
			{
				return this._Uzamknute;
			}
			set
			{
				if ((this._Uzamknute != value))
				{
					this.SendPropertyChanging();
					this._Uzamknute = value;
					this.SendPropertyChanged("Uzamknute");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Opravene", DbType="Bit NOT NULL")]
		public bool Opravene
		{
			get
			{
				return this._Opravene;
			}
			set
			{
				if ((this._Opravene != value))
				{
					this.SendPropertyChanging();
					this._Opravene = value;
					this.SendPropertyChanged("Opravene");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Body", DbType="Float NOT NULL")]
		public double Body
		{
			get
			{
				return this._Body;
			}
			set
			{
				if ((this._Body != value))
				{
					this.SendPropertyChanging();
					this._Body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Opravil", DbType="NVarChar(256)")]
		public string Opravil
		{
			get
			{
				return this._Opravil;
			}
			set
			{
				if ((this._Opravil != value))
				{
					if (this._aspnet_User1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Opravil = value;
					this.SendPropertyChanged("Opravil");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subor", DbType="NVarChar(256)")]
		public string Subor
		{
			get
			{
				return this._Subor;
			}
			set
			{
				if ((this._Subor != value))
				{
					this.SendPropertyChanging();
					this._Subor = value;
					this.SendPropertyChanged("Subor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentType", DbType="NVarChar(256)")]
		public string ContentType
		{
			get
			{
				return this._ContentType;
			}
			set
			{
				if ((this._ContentType != value))
				{
					this.SendPropertyChanging();
					this._ContentType = value;
					this.SendPropertyChanged("ContentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cesta", DbType="NVarChar(MAX)")]
		public string Cesta
		{
			get
			{
				return this._Cesta;
			}
			set
			{
				if ((this._Cesta != value))
				{
					this.SendPropertyChanging();
					this._Cesta = value;
					this.SendPropertyChanged("Cesta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_RiesenieDB", Storage="_aspnet_User", ThisKey="UserName", OtherKey="UserName", IsForeignKey=true)]
		public aspnet_User aspnet_User
		{
			get
			{
				return this._aspnet_User.Entity;
			}
			set
			{
				aspnet_User previousValue = this._aspnet_User.Entity;
				if (((previousValue != value) 
							|| (this._aspnet_User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._aspnet_User.Entity = null;
						previousValue.Riesenies.Remove(this);
					}
					this._aspnet_User.Entity = value;
					if ((value != null))
					{
						value.Riesenies.Add(this);
						this._UserName = value.UserName;
					}
					else
					{
						this._UserName = default(string);
					}
					this.SendPropertyChanged("aspnet_User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_RiesenieDB1", Storage="_aspnet_User1", ThisKey="Opravil", OtherKey="UserName", IsForeignKey=true)]
		public aspnet_User aspnet_User1
		{
			get
			{
				return this._aspnet_User1.Entity;
			}
			set
			{
				aspnet_User previousValue = this._aspnet_User1.Entity;
				if (((previousValue != value) 
							|| (this._aspnet_User1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._aspnet_User1.Entity = null;
						previousValue.RiesenieDBs.Remove(this);
					}
					this._aspnet_User1.Entity = value;
					if ((value != null))
					{
						value.RiesenieDBs.Add(this);
						this._Opravil = value.UserName;
					}
					else
					{
						this._Opravil = default(string);
					}
					this.SendPropertyChanged("aspnet_User1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Etapa_RiesenieDB", Storage="_Etapa", ThisKey="EtapaId", OtherKey="EtapaId", IsForeignKey=true)]
		public Etapa Etapa
		{
			get
			{
				return this._Etapa.Entity;
			}
			set
			{
				Etapa previousValue = this._Etapa.Entity;
				if (((previousValue != value) 
							|| (this._Etapa.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Etapa.Entity = null;
						previousValue.RiesenieDBs.Remove(this);
					}
					this._Etapa.Entity = value;
					if ((value != null))
					{
						value.RiesenieDBs.Add(this);
						this._EtapaId = value.EtapaId;
					}
					else
					{
						this._EtapaId = default(System.Guid);
					}
					this.SendPropertyChanged("Etapa");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.aspnet_Users")]
	public class aspnet_User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _UserId;
		
		private string _UserName;
		
		private string _FirstName;
		
		private string _LastName;
		
		private string _ShortcutOfClass;
		
		private EntitySet<Predmet> _Predmets;
		
		private EntitySet<Ziadosti> _Ziadostis;
		
		private EntitySet<RiesenieDB> _Riesenies;
		
		private EntitySet<RiesenieDB> _RiesenieDBs;
		
		private EntityRef<aspnet_Membership> _aspnet_Membership;
		
		public aspnet_User()
		{
			this._Predmets = new EntitySet<Predmet>(new Action<Predmet>(this.attach_Predmets), new Action<Predmet>(this.detach_Predmets));
			this._Ziadostis = new EntitySet<Ziadosti>(new Action<Ziadosti>(this.attach_Ziadostis), new Action<Ziadosti>(this.detach_Ziadostis));
			this._Riesenies = new EntitySet<RiesenieDB>(new Action<RiesenieDB>(this.attach_Riesenies), new Action<RiesenieDB>(this.detach_Riesenies));
			this._RiesenieDBs = new EntitySet<RiesenieDB>(new Action<RiesenieDB>(this.attach_RiesenieDBs), new Action<RiesenieDB>(this.detach_RiesenieDBs));
			this._aspnet_Membership = default(EntityRef<aspnet_Membership>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(256)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				if ((this._FirstName != value))
				{
					this.SendPropertyChanging();
					this._FirstName = value;
					this.SendPropertyChanged("FirstName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(256)")]
		public string LastName
		{
			get
			{
				return this._LastName;
			}
			set
			{
				if ((this._LastName != value))
				{
					this.SendPropertyChanging();
					this._LastName = value;
					this.SendPropertyChanged("LastName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortcutOfClass", DbType="NVarChar(256)")]
		public string ShortcutOfClass
		{
			get
			{
				return this._ShortcutOfClass;
			}
			set
			{
				if ((this._ShortcutOfClass != value))
				{
					this.SendPropertyChanging();
					this._ShortcutOfClass = value;
					this.SendPropertyChanged("ShortcutOfClass");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_Predmet", Storage="_Predmets", ThisKey="UserName", OtherKey="VeduciName")]
		public EntitySet<Predmet> Predmets
		{
			get
			{
				return this._Predmets;
			}
			set
			{
				this._Predmets.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_Ziadosti", Storage="_Ziadostis", ThisKey="UserName", OtherKey="UserName")]
		public EntitySet<Ziadosti> Ziadostis
		{
			get
			{
				return this._Ziadostis;
			}
			set
			{
				this._Ziadostis.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_RiesenieDB", Storage="_Riesenies", ThisKey="UserName", OtherKey="UserName")]
		public EntitySet<RiesenieDB> Riesenies
		{
			get
			{
				return this._Riesenies;
			}
			set
			{
				this._Riesenies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_RiesenieDB1", Storage="_RiesenieDBs", ThisKey="UserName", OtherKey="Opravil")]
		public EntitySet<RiesenieDB> RiesenieDBs
		{
			get
			{
				return this._RiesenieDBs;
			}
			set
			{
				this._RiesenieDBs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_aspnet_Membership", Storage="_aspnet_Membership", ThisKey="UserId", OtherKey="UserId", IsUnique=true, IsForeignKey=false)]
		public aspnet_Membership aspnet_Membership
		{
			get
			{
				return this._aspnet_Membership.Entity;
			}
			set
			{
				if ((this._aspnet_Membership.Entity != value))
				{
					this.SendPropertyChanging();
					this._aspnet_Membership.Entity = value;
					this.SendPropertyChanged("aspnet_Membership");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Predmets(Predmet entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User = this;
		}
		
		private void detach_Predmets(Predmet entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User = null;
		}
		
		private void attach_Ziadostis(Ziadosti entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User = this;
		}
		
		private void detach_Ziadostis(Ziadosti entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User = null;
		}
		
		private void attach_Riesenies(RiesenieDB entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User = this;
		}
		
		private void detach_Riesenies(RiesenieDB entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User = null;
		}
		
		private void attach_RiesenieDBs(RiesenieDB entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User1 = this;
		}
		
		private void detach_RiesenieDBs(RiesenieDB entity)
		{
			this.SendPropertyChanging();
			entity.aspnet_User1 = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.aspnet_Membership")]
	public class aspnet_Membership : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _UserId;
		
		private string _Email;
		
		public aspnet_Membership()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(256)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StudentPredmet")]
	public class StudentPredmet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _PredmetStudentId;
		
		private System.Guid _PredmetId;
		
		private string _UserName;
		
		private bool _Potvrdene;
		
		private bool _ZasielanieEmail;
		
		private double _Body;
		
		private EntityRef<Predmet> _Predmet;
		
		private EntityRef<aspnet_User> _aspnet_User;
		
		public StudentPredmet()
		{
			this._Predmet = default(EntityRef<Predmet>);
			this._aspnet_User = default(EntityRef<aspnet_User>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PredmetStudentId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid PredmetStudentId
		{
			get
			{
				return this._PredmetStudentId;
			}
			set
			{
				if ((this._PredmetStudentId != value))
				{
					this.SendPropertyChanging();
					this._PredmetStudentId = value;
					this.SendPropertyChanged("PredmetStudentId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PredmetId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PredmetId
		{
			get
			{
				return this._PredmetId;
			}
			set
			{
				if ((this._PredmetId != value))
				{
					if (this._Predmet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PredmetId = value;
					this.SendPropertyChanged("PredmetId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					if (this._aspnet_User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Potvrdene", DbType="Bit NOT NULL")]
		public bool Potvrdene
		{
			get
			{
				return this._Potvrdene;
			}
			set
			{
				if ((this._Potvrdene != value))
				{
					this.SendPropertyChanging();
					this._Potvrdene = value;
					this.SendPropertyChanged("Potvrdene");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZasielanieEmail", DbType="Bit NOT NULL")]
		public bool ZasielanieEmail
		{
			get
			{
				return this._ZasielanieEmail;
			}
			set
			{
				if ((this._ZasielanieEmail != value))
				{
					this.SendPropertyChanging();
					this._ZasielanieEmail = value;
					this.SendPropertyChanged("ZasielanieEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Body", DbType="Float NOT NULL")]
		public double Body
		{
			get
			{
				return this._Body;
			}
			set
			{
				if ((this._Body != value))
				{
					this.SendPropertyChanging();
					this._Body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Predmet_StudentPredmet", Storage="_Predmet", ThisKey="PredmetId", OtherKey="PredmetId", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Predmet Predmet
		{
			get
			{
				return this._Predmet.Entity;
			}
			set
			{
				Predmet previousValue = this._Predmet.Entity;
				if (((previousValue != value) 
							|| (this._Predmet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Predmet.Entity = null;
						previousValue.StudentPredmets.Remove(this);
					}
					this._Predmet.Entity = value;
					if ((value != null))
					{
						value.StudentPredmets.Add(this);
						this._PredmetId = value.PredmetId;
					}
					else
					{
						this._PredmetId = default(System.Guid);
					}
					this.SendPropertyChanged("Predmet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="aspnet_User_StudentPredmet", Storage="_aspnet_User", ThisKey="UserName", OtherKey="UserName", IsForeignKey=true)]
		public aspnet_User aspnet_User
		{
			get
			{
				return this._aspnet_User.Entity;
			}
			set
			{
				aspnet_User previousValue = this._aspnet_User.Entity;
				if (((previousValue != value) 
							|| (this._aspnet_User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._aspnet_User.Entity = value;
					if ((value != null))
					{
						this._UserName = value.UserName;
					}
					else
					{
						this._UserName = default(string);
					}
					this.SendPropertyChanged("aspnet_User");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Novinka")]
	public class Novinka : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.DateTime _Cas;
		
		private string _Nadpis;
		
		private string _Text;
		
		private System.Guid _PredmetId;
		
		private bool _LenUcitelom;
		
		private EntityRef<Predmet> _Predmet;
		
		public Novinka()
		{
			this._Predmet = default(EntityRef<Predmet>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cas", DbType="DateTime NOT NULL")]
		public System.DateTime Cas
		{
			get
			{
				return this._Cas;
			}
			set
			{
				if ((this._Cas != value))
				{
					this.SendPropertyChanging();
					this._Cas = value;
					this.SendPropertyChanged("Cas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nadpis", DbType="NVarChar(256)")]
		public string Nadpis
		{
			get
			{
				return this._Nadpis;
			}
			set
			{
				if ((this._Nadpis != value))
				{
					this.SendPropertyChanging();
					this._Nadpis = value;
					this.SendPropertyChanged("Nadpis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="NVarChar(MAX)")]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PredmetId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid PredmetId
		{
			get
			{
				return this._PredmetId;
			}
			set
			{
				if ((this._PredmetId != value))
				{
					if (this._Predmet.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PredmetId = value;
					this.SendPropertyChanged("PredmetId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LenUcitelom", DbType="Bit NOT NULL")]
		public bool LenUcitelom
		{
			get
			{
				return this._LenUcitelom;
			}
			set
			{
				if ((this._LenUcitelom != value))
				{
					this.SendPropertyChanging();
					this._LenUcitelom = value;
					this.SendPropertyChanged("LenUcitelom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Predmet_Novinka", Storage="_Predmet", ThisKey="PredmetId", OtherKey="PredmetId", IsForeignKey=true)]
		public Predmet Predmet
		{
			get
			{
				return this._Predmet.Entity;
			}
			set
			{
				Predmet previousValue = this._Predmet.Entity;
				if (((previousValue != value) 
							|| (this._Predmet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Predmet.Entity = null;
						previousValue.Novinkas.Remove(this);
					}
					this._Predmet.Entity = value;
					if ((value != null))
					{
						value.Novinkas.Add(this);
						this._PredmetId = value.PredmetId;
					}
					else
					{
						this._PredmetId = default(System.Guid);
					}
					this.SendPropertyChanged("Predmet");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
