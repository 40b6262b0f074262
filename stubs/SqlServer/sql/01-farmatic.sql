-- Sustituto de SQL Server (stubs/SqlServer): tablas de la base de datos del programa anfitrión ("Farmatic") que
-- lee y escribe el complemento. Los tipos siguen el uso que hace el código (GetInt32 → int, GetDouble → float,
-- GetBoolean → bit, propiedades decimal → money). Las tablas propias del complemento (QualeRex_Ventas,
-- QualeRex_Fechas, ERRecetaOff, MapeoRobot) las crea el propio complemento.

CREATE TABLE Parametro (
  IdEntorno varchar(50) NOT NULL,
  IdParametro varchar(50) NOT NULL,
  IdHostName varchar(50) NOT NULL,
  Valor varchar(255) NULL,
  ValorDef varchar(255) NULL,
  CONSTRAINT PK_Parametro PRIMARY KEY (IdEntorno, IdParametro, IdHostName))

CREATE TABLE Varios (
  IdEntorno varchar(50) NOT NULL,
  IdIdentificador varchar(50) NOT NULL,
  Entero int NULL,
  Real float NULL,
  Cadena varchar(255) NULL,
  Memo text NULL,
  CONSTRAINT PK_Varios PRIMARY KEY (IdEntorno, IdIdentificador))

CREATE TABLE Familia (
  IdFamilia int NOT NULL PRIMARY KEY,
  Descripcion varchar(50) NULL)

CREATE TABLE Articu (
  IdArticu varchar(13) NOT NULL PRIMARY KEY,
  Descripcion varchar(60) NULL,
  Pvp float NULL,
  PvpAux float NULL,
  StockActual int NULL,
  XFam_IdFamilia int NULL,
  Cicero bit NULL,
  Estupefaciente bit NULL,
  Psicotropo bit NULL,
  Ecm bit NULL,
  Visado bit NULL,
  GruTera varchar(10) NULL,
  Situacion varchar(10) NULL,
  FechaCaducidad datetime NULL,
  MarcaEx int NULL,
  ExcluidoSS bit NULL)

CREATE TABLE ArticuAux (
  CodigoArt varchar(13) NOT NULL PRIMARY KEY,
  EFG int NULL,
  PrecioFactura float NULL)

CREATE TABLE Sinonimo (
  Sinonimo varchar(20) NOT NULL PRIMARY KEY,
  IdArticu varchar(13) NOT NULL)

CREATE TABLE ChgCodigoArt (
  IdCont int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  IdArticu varchar(13) NOT NULL,
  CodigoOld varchar(13) NOT NULL)

CREATE TABLE GrupoGenerico (
  IdGrupoGen int NOT NULL PRIMARY KEY,
  Descripcion varchar(255) NULL,
  Unidades int NULL,
  FFarmaceutica int NULL,
  PrecioRef float NULL,
  Libre int NULL,
  CodigoOficial varchar(20) NULL,
  PrecioMenor money NULL,
  Via varchar(20) NULL,
  NumeroPA int NULL)

CREATE TABLE GeneArti (
  IdGrupoGen int NOT NULL,
  IdArticu varchar(13) NOT NULL,
  Libre int NULL,
  CONSTRAINT PK_GeneArti PRIMARY KEY (IdGrupoGen, IdArticu))
GO

CREATE VIEW VGeneArti AS
  SELECT GA.IdArticu, GA.IdGrupoGen, GG.PrecioRef, GA.Libre
  FROM GeneArti GA INNER JOIN GrupoGenerico GG ON GG.IdGrupoGen = GA.IdGrupoGen
GO

CREATE TABLE GeneApor (
  IdGrupoGen int NOT NULL,
  IdAportacion varchar(10) NOT NULL)

CREATE TABLE GrupoGenericoVentas (
  IdGrupoGen int NOT NULL,
  Tipo char(1) NOT NULL,
  TipoVenta int NULL)

CREATE TABLE Aportacion (
  IdAportacion varchar(10) NOT NULL PRIMARY KEY,
  Descripcion varchar(100) NULL,
  Excluido bit NULL,
  IRCPluPeg1 varchar(10) NULL,
  TipoCalculo char(1) NULL,
  IRC1 float NULL,
  IRC2 float NULL,
  LimSup float NULL,
  Porcentaje float NULL)

CREATE TABLE AportacionRD (
  IdAportacion varchar(10) NOT NULL,
  Codigo varchar(10) NOT NULL)

CREATE TABLE CopiaNuevasAportaciones (
  IdAportacion varchar(10) NOT NULL)

CREATE TABLE NuevasAportacionesExtranjeros (
  IdAportacion varchar(10) NOT NULL,
  Electronica bit NULL)

CREATE TABLE ArticuRowa (
  IdArticu varchar(13) NOT NULL PRIMARY KEY,
  Stock int NOT NULL DEFAULT 0)

CREATE TABLE InfoRowa (
  IdArticu varchar(13) NOT NULL,
  IdHost varchar(50) NOT NULL,
  Estado int NOT NULL,
  CONSTRAINT PK_InfoRowa PRIMARY KEY (IdArticu, IdHost))

CREATE TABLE HistoRowa (
  IdOrden int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  Prioridad int NULL,
  IdCliente int NULL,
  DVL int NULL,
  IdArticu varchar(13) NULL,
  Cantidad int NULL,
  Servido int NULL,
  FInicio datetime NULL,
  FFin datetime NULL,
  Estado int NULL,
  Observaciones varchar(255) NULL)

CREATE TABLE HistoLotes (
  IdOrden int NOT NULL,
  IdLote int NOT NULL,
  IdLineaLote int NOT NULL,
  CONSTRAINT PK_HistoLotes PRIMARY KEY (IdLote, IdLineaLote))

CREATE TABLE Medico (
  IdMedico varchar(20) NOT NULL PRIMARY KEY,
  Nombre varchar(100) NULL,
  Provincia varchar(50) NULL,
  Alias varchar(50) NULL,
  Calle varchar(100) NULL,
  Poblacion varchar(50) NULL,
  CodPostal varchar(10) NULL,
  Telefono varchar(20) NULL,
  Fax varchar(20) NULL,
  Email varchar(100) NULL,
  Observaciones varchar(255) NULL,
  IdContador int NOT NULL DEFAULT 0,
  Especialidad varchar(50) NULL,
  Baja char(1) NOT NULL DEFAULT 'N',
  NIF varchar(20) NULL)

CREATE TABLE Cliente (
  IdCliente varchar(20) NOT NULL PRIMARY KEY,
  Per_Nombre varchar(100) NULL,
  Per_Nif varchar(20) NULL,
  Per_Direccion varchar(100) NULL,
  Per_Poblacion varchar(50) NULL,
  Per_Telefono varchar(20) NULL,
  Fis_Nombre varchar(100) NULL,
  Fis_Nif varchar(20) NULL,
  Fis_Provincia varchar(30) NULL)

CREATE TABLE ClienteAux (
  IdCliente varchar(20) NOT NULL PRIMARY KEY,
  IdClienteFact varchar(20) NULL,
  FechaNac datetime NULL,
  FechaAlta datetime NULL)

CREATE TABLE Destinatario (
  fk_Cliente_1 varchar(20) NOT NULL,
  TlfMovil varchar(20) NULL)
GO

CREATE VIEW VClienteX AS SELECT C.* FROM Cliente C
GO

CREATE VIEW VistaColorRepresentativoCliente AS SELECT C.IdCliente, CAST(NULL AS int) AS ColorCliente FROM Cliente C
GO

CREATE TABLE Vendedor (
  IdVendedor int NOT NULL PRIMARY KEY,
  Nombre varchar(50) NULL)

CREATE TABLE VendedorAux (
  IdVendedor int NOT NULL PRIMARY KEY,
  EsBaja varchar(1) NULL)

CREATE TABLE Protocolo (
  IDPROTOCOLO int NOT NULL PRIMARY KEY,
  TITULO varchar(100) NULL)

CREATE TABLE Proveedor (
  IDPROVEEDOR varchar(10) NOT NULL PRIMARY KEY,
  FIS_NOMBRE varchar(100) NULL,
  XPROT_IDPROTOCOLO int NULL,
  XPROT_IDPROTOCOLO2 int NULL,
  XPROT_IDPROTOCOLO3 int NULL,
  XPROT_IDPROTOCOLO4 int NULL)

CREATE TABLE Situacion (
  Descripcion varchar(50) NOT NULL PRIMARY KEY)

CREATE TABLE GrupoIva (
  IdGrupoIva int NOT NULL PRIMARY KEY,
  Descripcion varchar(50) NULL)

CREATE TABLE Bexterna (
  XProv_IdProveedor varchar(10) NOT NULL,
  IdBase int NOT NULL,
  Descripcion varchar(50) NULL)

CREATE TABLE Bonus (
  IdProveedor varchar(10) NOT NULL,
  IdArticu varchar(13) NOT NULL)

CREATE TABLE Impor (
  Codigo varchar(13) NOT NULL,
  IdBase int NOT NULL,
  Descripcion varchar(100) NULL,
  Pvp float NULL,
  Pvf float NULL,
  TipoIVA int NULL,
  XProv_IdProveedor varchar(10) NULL,
  IdArticuProveedor varchar(20) NULL,
  FechaActualizacion datetime NULL)
GO

CREATE VIEW VBuscaArticu AS
  SELECT A.IdArticu, A.Descripcion, F.Descripcion AS DescTipo, A.Pvp, A.StockActual,
         CASE WHEN (A.MarcaEx & 0x4000) <> 0 THEN 1 ELSE 0 END AS PreferBusq
  FROM Articu A LEFT JOIN Familia F ON F.IdFamilia = A.XFam_IdFamilia
GO

CREATE TABLE GS1Registro (
  CN varchar(13) NOT NULL,
  LOTE varchar(20) NULL,
  SERIE varchar(20) NULL,
  FECHA datetime NULL,
  DESCRIPCION varchar(255) NULL)

CREATE TABLE Venta (
  IdVenta int NOT NULL PRIMARY KEY,
  FechaHora datetime NULL)

CREATE TABLE LineaVenta (
  IdVenta int NOT NULL,
  IdNLinea int NOT NULL,
  Codigo varchar(13) NULL,
  Descripcion varchar(60) NULL,
  Cantidad int NULL,
  PVP float NULL,
  ImporteNeto float NULL,
  ImporteBruto float NULL,
  CONSTRAINT PK_LineaVenta PRIMARY KEY (IdVenta, IdNLinea))

CREATE TABLE Contingencia (
  IdVenta int NOT NULL PRIMARY KEY,
  IdTipo varchar(50) NULL,
  IdMotivo varchar(10) NULL,
  DescMotivo varchar(100) NULL,
  LibreStr1 varchar(100) NULL)

CREATE TABLE LineaContingencia (
  IdVenta int NOT NULL,
  IdNLinea int NOT NULL,
  Enviado int NOT NULL DEFAULT 0,
  Regimen varchar(10) NULL,
  IdArticuPresc varchar(13) NULL,
  DescripcionPresc varchar(60) NULL,
  CantidadPresc int NULL,
  ImportePresc float NULL,
  TipoAportacion varchar(10) NULL,
  CodReceta varchar(30) NULL,
  FechaReceta datetime NULL,
  IdMotivoSust varchar(10) NULL,
  DescMotivoSust varchar(100) NULL,
  LibreStr1 varchar(100) NULL,
  LibreInt3 int NULL,
  CIP varchar(30) NULL,
  PIN varchar(20) NULL,
  CITE varchar(30) NULL,
  TLD varchar(5) NULL,
  Visado varchar(5) NULL,
  PrescripcionDOE varchar(5) NULL,
  Subvencionado varchar(5) NULL,
  CONSTRAINT PK_LineaContingencia PRIMARY KEY (IdVenta, IdNLinea))
