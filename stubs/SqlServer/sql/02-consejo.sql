-- Sustituto de SQL Server (stubs/SqlServer): tablas de la base de datos "Consejo" (catálogo nacional de
-- medicamentos), que el código nombra con tres partes: Consejo..Espepara.

CREATE TABLE Consejo.dbo.Espepara (
  Codigo char(6) NOT NULL PRIMARY KEY,
  Nombre varchar(60) NULL,
  Presentacion varchar(60) NULL,
  PrecioVenta float NULL,
  PrecioFactura float NULL,
  Aportacion varchar(10) NULL,
  Dispensacion varchar(10) NULL,
  GrupoTerapeutico varchar(10) NULL,
  EspecialControl char(1) NULL,
  Unidades int NULL,
  ESPUNIE1 int NULL,
  TIPO char(1) NULL,
  FECHAEXCFINANCIACION datetime NULL,
  FECHAEXCSS datetime NULL,
  CODESTA int NULL,
  EFG varchar(3) NULL,
  FORMAFARMACEUTICA varchar(50) NULL,
  NoSustituible bit NULL,
  ObligadaSustitucion bit NULL)

CREATE INDEX idx_nombre ON Consejo.dbo.Espepara (Nombre)

CREATE TABLE Consejo.dbo.EspeparaCCAA (
  CODIGO char(6) NOT NULL,
  APORTACION varchar(10) NULL)

CREATE TABLE Consejo.dbo.GTVMPP (
  CODIGO varchar(20) NOT NULL PRIMARY KEY,
  Descripcion varchar(255) NULL)

CREATE TABLE Consejo.dbo.EspeciAux (
  CODIGO char(6) NOT NULL PRIMARY KEY,
  PRef float NULL,
  GTVMPP varchar(20) NULL,
  EstadoAEM int NULL)

CREATE TABLE Consejo.dbo.BP_ESTAESPE (
  CODESTA int NOT NULL PRIMARY KEY,
  DESCRIPC varchar(50) NULL)

CREATE TABLE Consejo.dbo.BP_FARMADAT (
  Especod int NOT NULL,
  CODVALORATO varchar(10) NULL)

CREATE TABLE Consejo.dbo.EstadosAEM (
  CODESTADO int NOT NULL PRIMARY KEY,
  DESCRIPCION varchar(100) NULL)

CREATE TABLE Consejo.dbo.Acti (
  Codigo varchar(10) NOT NULL PRIMARY KEY,
  Nombre varchar(100) NULL)

CREATE TABLE Consejo.dbo.Compos (
  CODIGO char(6) NOT NULL,
  Pactivo varchar(10) NOT NULL,
  Cantidad decimal(12,4) NULL,
  Unidad varchar(10) NULL)

CREATE TABLE Consejo.dbo.Parafar_Clase (
  Codigo char(6) NOT NULL,
  Clase int NULL)

CREATE TABLE Consejo.dbo.HistoCambioCodigo (
  CodigoNew char(6) NOT NULL,
  CodigoOld char(6) NOT NULL)


CREATE TABLE Consejo.dbo.Version (
  Version varchar(20) NOT NULL)
