-- ASPNETDB: the tables that the entity classes map, the account tables of the membership and
-- role providers, the three roles and the account "admin" (first password: Admin.123).
CREATE TABLE [dbo].[aspnet_Users] (
    [UserId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [UserName] NVARCHAR(256) NOT NULL UNIQUE,
    [FirstName] NVARCHAR(256) NULL,
    [LastName] NVARCHAR(256) NULL,
    [ShortcutOfClass] NVARCHAR(256) NULL
)
GO
CREATE TABLE [dbo].[aspnet_Membership] (
    [UserId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [Email] NVARCHAR(256) NULL,
    [Password] NVARCHAR(128) NOT NULL,
    [PasswordSalt] NVARCHAR(128) NOT NULL,
    [CreateDate] DATETIME NOT NULL,
    FOREIGN KEY ([UserId]) REFERENCES [dbo].[aspnet_Users] ([UserId]) ON DELETE CASCADE
)
GO
CREATE TABLE [dbo].[aspnet_Roles] (
    [RoleId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [RoleName] NVARCHAR(256) NOT NULL UNIQUE
)
GO
CREATE TABLE [dbo].[aspnet_UsersInRoles] (
    [UserId] UNIQUEIDENTIFIER NOT NULL,
    [RoleId] UNIQUEIDENTIFIER NOT NULL,
    PRIMARY KEY ([UserId], [RoleId]),
    FOREIGN KEY ([UserId]) REFERENCES [dbo].[aspnet_Users] ([UserId]),
    FOREIGN KEY ([RoleId]) REFERENCES [dbo].[aspnet_Roles] ([RoleId])
)
GO
CREATE TABLE [dbo].[Predmet] (
    [PredmetId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [Nazov] NVARCHAR(256) NULL,
    [Popis] NVARCHAR(256) NULL,
    [VeduciName] NVARCHAR(256) NOT NULL,
    FOREIGN KEY ([VeduciName]) REFERENCES [dbo].[aspnet_Users] ([UserName])
)
GO
CREATE TABLE [dbo].[Etapa] (
    [EtapaId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [Nazov] NVARCHAR(256) NOT NULL,
    [Deadline] DATETIME NOT NULL,
    [Popis] NVARCHAR(256) NULL,
    [PredmetId] UNIQUEIDENTIFIER NOT NULL,
    FOREIGN KEY ([PredmetId]) REFERENCES [dbo].[Predmet] ([PredmetId]) ON DELETE CASCADE
)
GO
CREATE TABLE [dbo].[Ziadosti] (
    [Ziadostid] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [UserName] NVARCHAR(256) NOT NULL,
    [Rola] NVARCHAR(50) NULL,
    [Zamietnuty] BIT NULL,
    FOREIGN KEY ([UserName]) REFERENCES [dbo].[aspnet_Users] ([UserName]) ON DELETE CASCADE
)
GO
CREATE TABLE [dbo].[Riesenie] (
    [RiesenieId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [UserName] NVARCHAR(256) NOT NULL,
    [EtapaId] UNIQUEIDENTIFIER NOT NULL,
    [Cas] DATETIME NOT NULL,
    [Neskoro] BIT NOT NULL,
    [Popis] NVARCHAR(256) NOT NULL,
    [Uzamknute] BIT NOT NULL,
    [Opravene] BIT NOT NULL,
    [Body] FLOAT NOT NULL,
    [Opravil] NVARCHAR(256) NULL,
    [Subor] NVARCHAR(256) NULL,
    [ContentType] NVARCHAR(256) NULL,
    [Cesta] NVARCHAR(MAX) NULL,
    FOREIGN KEY ([UserName]) REFERENCES [dbo].[aspnet_Users] ([UserName]),
    FOREIGN KEY ([Opravil]) REFERENCES [dbo].[aspnet_Users] ([UserName]),
    FOREIGN KEY ([EtapaId]) REFERENCES [dbo].[Etapa] ([EtapaId])
)
GO
CREATE TABLE [dbo].[StudentPredmet] (
    [PredmetStudentId] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [PredmetId] UNIQUEIDENTIFIER NOT NULL,
    [UserName] NVARCHAR(256) NOT NULL,
    [Potvrdene] BIT NOT NULL,
    [ZasielanieEmail] BIT NOT NULL,
    [Body] FLOAT NOT NULL,
    FOREIGN KEY ([PredmetId]) REFERENCES [dbo].[Predmet] ([PredmetId]) ON DELETE CASCADE,
    FOREIGN KEY ([UserName]) REFERENCES [dbo].[aspnet_Users] ([UserName])
)
GO
CREATE TABLE [dbo].[Novinka] (
    [Id] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [Cas] DATETIME NOT NULL,
    [Nadpis] NVARCHAR(256) NULL,
    [Text] NVARCHAR(MAX) NULL,
    [PredmetId] UNIQUEIDENTIFIER NOT NULL,
    [LenUcitelom] BIT NOT NULL,
    FOREIGN KEY ([PredmetId]) REFERENCES [dbo].[Predmet] ([PredmetId]) ON DELETE CASCADE
)
GO
INSERT INTO [dbo].[aspnet_Roles] ([RoleId], [RoleName]) VALUES
    ('5a1d0b3e-0000-4000-8000-000000000001', N'Administrátor'),
    ('5a1d0b3e-0000-4000-8000-000000000002', N'Učiteľ'),
    ('5a1d0b3e-0000-4000-8000-000000000003', N'Študent')
GO
INSERT INTO [dbo].[aspnet_Users] ([UserId], [UserName]) VALUES ('5a1d0b3e-0000-4000-8000-0000000000ad', N'admin')
GO
INSERT INTO [dbo].[aspnet_Membership] ([UserId], [Email], [Password], [PasswordSalt], [CreateDate])
VALUES ('5a1d0b3e-0000-4000-8000-0000000000ad', N'admin@localhost', N'SGIKW6MgL8e6Za3RK3ufaRX4vjyZBYUU99/B5dOKBEQ=', N'AAECAwQFBgcICQoLDA0ODw==', '2026-01-01')
GO
INSERT INTO [dbo].[aspnet_UsersInRoles] ([UserId], [RoleId]) VALUES ('5a1d0b3e-0000-4000-8000-0000000000ad', '5a1d0b3e-0000-4000-8000-000000000001')
GO
