-- Sustituto de SQL Server (stubs/SqlServer): datos de ejemplo para que cada trabajo del complemento tenga con qué
-- trabajar: unos pocos artículos con código, precio, stock y conjunto homogéneo, parámetros, filas de Varios,
-- clientes, vendedores, médicos, proveedores y el robot.

-- Parámetros del programa anfitrión ('*' = cualquier equipo).
INSERT INTO Parametro (IdEntorno, IdParametro, IdHostName, Valor, ValorDef) VALUES
  ('Ventas', 'TipoPvpRef', '*', '[$DefValue]', '0'),
  ('Ventas', 'VtasMostrarArtCHSinStock', '*', 'True', 'True'),
  ('Ventas', 'OrdenPvpRef', '*', '0', '0'),
  ('Ventas', 'AvisoNoSustituibles', '*', 'True', 'True'),
  ('Ventas', 'AvisoExcluidos2007', '*', 'True', 'True'),
  ('Ventas', 'GestionExcluidosSS', '*', '0', '0'),
  ('Tickets', 'Cabecera0', '*', 'FARMACIA DE PRUEBA', ''),
  ('Tickets', 'Cabecera1', '*', 'C/ Mayor, 1', ''),
  ('Tickets', 'Cabecera2', '*', '28001 Madrid', ''),
  ('Tickets', 'Cabecera3', '*', '', ''),
  ('Tickets', 'Pie0', '*', 'Gracias por su visita', ''),
  ('Tickets', 'Pie1', '*', '', ''),
  ('Tickets', 'Pie2', '*', '', ''),
  ('Tickets', 'Pie3', '*', '', ''),
  ('Opciones Avanzadas', 'TerminalServer', '*', 'False', 'False'),
  ('Opciones Avanzadas', 'LogFarmaticRobot', '*', 'False', 'False'),
  ('Opciones Avanzadas', 'TiempoScanner', '*', '50', '50'),
  ('Grupos P.Menor', 'SASMaximo', '*', 'False', 'False'),
  ('Grupos P.Menor', 'AvisoPrecioMenorNoEFG', '*', 'True', 'True'),
  ('Grupos P.Menor', 'VentasPrecioMasBajo', '*', '1', '3'),
  ('Grupos P.Menor', 'GestionSAS', '*', 'True', 'False'),
  ('Ventas', 'GestionPvpRef', '*', '[$DefValue]', 'True'),
  ('Datos Farmacia', 'FarmaciaNombre', '*', 'FARMACIA DE PRUEBA', ''),
  ('Datos Farmacia', 'FarmaciaDireccion', '*', 'C/ Mayor, 1 - 28001 Madrid', ''),
  ('Datos Farmacia', 'FarmaciaCodigo', '*', '280001', ''),
  ('Datos Farmacia', 'FarmaciaNif', '*', '12345678Z', ''),
  ('Artículos', 'EncargosReservarUds', '*', 'True', 'True'),
  ('Artículos', 'DiasRecogidaEncargo', '*', '2', '2')

-- Impresoras de este equipo (número en la lista de impresoras instaladas) y corte de papel de tickets (ESC i).
INSERT INTO Parametro (IdEntorno, IdParametro, IdHostName, Valor, ValorDef) VALUES
  ('Configuración General', 'HostParamPrtGeneral', HOST_NAME(), '0', '0'),
  ('Configuración General', 'HostParamPrtTickets', HOST_NAME(), '0', '0'),
  ('Configuración General', 'HostParamPrtUnidosis', HOST_NAME(), '0', '0'),
  ('Configuración Tickets', 'HostPBGCorte', HOST_NAME(), '27,105', '')

-- Tickets gráficos de este equipo: apagados (Logo_Gestion) y, para cuando se enciendan, las fuentes de cada parte del
-- ticket (nombre, tamaño, formato, efecto y color FromArgb(rojo,verde,azul)), en negro.
INSERT INTO Parametro (IdEntorno, IdParametro, IdHostName, Valor, ValorDef) VALUES
  ('Configuración Tickets', 'Logo_Gestion', HOST_NAME(), 'False', 'False'),
  ('Configuración Tickets', 'Logo_FormatCabecera', HOST_NAME(), 'Arial,10,Negrita,Sin efectos,FromArgb(0,0,0)', ''),
  ('Configuración Tickets', 'Logo_FormatDetalle', HOST_NAME(), 'Arial,9,Normal,Sin efectos,FromArgb(0,0,0)', ''),
  ('Configuración Tickets', 'Logo_FormatInfoAux', HOST_NAME(), 'Arial,9,Normal,Sin efectos,FromArgb(0,0,0)', ''),
  ('Configuración Tickets', 'Logo_FormatPie', HOST_NAME(), 'Arial,8,Normal,Sin efectos,FromArgb(0,0,0)', '')

-- Ajustes en Varios: versión de la base de datos del robot (ya preparada) y el robot ROWA.
INSERT INTO Varios (IdEntorno, IdIdentificador, Entero, Real, Cadena, Memo) VALUES
  ('CONF_RE_ROBOT', 'ERDBVersion', NULL, NULL, '1.0', NULL),
  ('CONF_RE_ROBOT', 'ROWA', NULL, NULL, 'RowaCtrl.dll', 'ROWA'),
  ('CONFIG_RE_VAS', 'Idioma', 0, NULL, 'ES', NULL),
  ('CONFIG_RE_VAS', 'DNIPsicotropos', 1, NULL, 'Sí', NULL),
  ('CONFIG_RE_VAS', 'PrintTicket', 1, NULL, 'True', NULL),
  ('CONFIG_RE_VAS', 'TimeOut', 30000, NULL, '30000', NULL),
  ('MACH4IDS', '1', 3, NULL, NULL, NULL),
  ('REGIMEN_RE_VAS', '3', NULL, NULL, 'TSI 003', NULL),
  ('REGIMEN_RE_VAS', 'M|T2', NULL, NULL, 'TSI 002', NULL),
  ('REGIMEN_RE_VAS', 'NOFINANCIADA', NULL, NULL, 'TSI 006', NULL)

INSERT INTO Familia (IdFamilia, Descripcion) VALUES (1, 'Especialidad'), (2, 'Parafarmacia')

-- Artículos de la farmacia. MarcaEx 0x4000 = preferido; 0x0020 = excluido.
INSERT INTO Articu (IdArticu, Descripcion, Pvp, PvpAux, StockActual, XFam_IdFamilia, Cicero, Estupefaciente, Psicotropo, Ecm, Visado, GruTera, Situacion, FechaCaducidad, MarcaEx, ExcluidoSS) VALUES
  ('654321', 'IBUPROFENO CINFA 600 MG 40 COMP', 2.5, 2.5, 10, 1, 0, 0, 0, 0, 0, 'M01AE', 'A', '2027-06-30 00:00:00.000', 0, 0),
  ('712345', 'IBUPROFENO NORMON 600 MG 40 COMP', 2.3, 2.3, 5, 1, 0, 0, 0, 0, 0, 'M01AE', 'A', '2027-03-31 00:00:00.000', 16384, 0),
  ('698765', 'PARACETAMOL KERN 1 G 40 COMP', 1.9, 1.9, 20, 1, 0, 0, 0, 0, 0, 'N02BE', 'A', '2026-12-31 00:00:00.000', 0, 0),
  ('600001', 'OMEPRAZOL STADA 20 MG 28 CAPS', 2.1, 2.1, 0, 1, 0, 0, 0, 0, 0, 'A02BC', 'A', NULL, 0, 0),
  ('700002', 'ALPRAZOLAM NORMON 0,5 MG 30 COMP', 1.6, 1.6, 4, 1, 0, 0, 1, 0, 0, 'N05BA', 'A', '1899-12-30 00:00:00.000', 0, 0),
  ('400003', 'CREMA HIDRATANTE 50 ML', 9.95, 9.95, 3, 2, 0, 0, 0, 0, 0, NULL, 'A', NULL, 0, 1)

INSERT INTO ArticuAux (CodigoArt, EFG, PrecioFactura) VALUES ('712345', 1, 2.2), ('654321', NULL, 2.4), ('600001', 1, NULL)

INSERT INTO Sinonimo (Sinonimo, IdArticu) VALUES ('8412345000018', '698765')

INSERT INTO ChgCodigoArt (IdArticu, CodigoOld) VALUES ('654321', '654320')

-- Conjuntos homogéneos (< 500000) y agrupaciones de precios menores (>= 500000).
INSERT INTO GrupoGenerico (IdGrupoGen, Descripcion, Unidades, FFarmaceutica, PrecioRef, Libre, CodigoOficial, PrecioMenor, Via, NumeroPA) VALUES
  (1001, 'IBUPROFENO 600 MG 40 COMPRIMIDOS (Cod:2345)', 40, 1, 2.6, 0, 'H2345', 2.3, 'ORAL', 1),
  (1002, 'PARACETAMOL 1 G 40 COMPRIMIDOS (Cod:3456)', 40, 1, 1.95, 0, 'H3456', 1.9, 'ORAL', 1),
  (500001, 'IBUPROFENO 600 MG ORAL (P1) (DOE:2345) (Cod:2345)', 40, 1, 2.6, 32, '2345', 2.3, 'ORAL', 1)

INSERT INTO GeneArti (IdGrupoGen, IdArticu, Libre) VALUES
  (1001, '654321', 0), (1001, '712345', 32), (1002, '698765', 0), (500001, '654321', 0), (500001, '712345', 32)

INSERT INTO GeneApor (IdGrupoGen, IdAportacion) VALUES (-1, 'TSI 005')

INSERT INTO GrupoGenericoVentas (IdGrupoGen, Tipo, TipoVenta) VALUES (1001, 'N', 1), (1001, 'A', 2)

-- Aportaciones con su cálculo: TipoCalculo P = % del precio, L = % + importe con tope por envase (LimSup).
INSERT INTO Aportacion (IdAportacion, Descripcion, Excluido, IRCPluPeg1, TipoCalculo, IRC1, IRC2, LimSup, Porcentaje) VALUES
  ('TSI 001', 'Pensionista exento', 0, NULL, 'P', 0, 0, 0, 0), ('TSI 002', 'Pensionista 10%', 0, NULL, 'L', 10, 0, 4.24, 0),
  ('TSI 003', 'Activo 40%', 0, NULL, 'P', 0, 0, 0, 40), ('TSI 004', 'Activo 50%', 0, NULL, 'P', 0, 0, 0, 50),
  ('TSI 005', 'Activo 60%', 0, NULL, 'P', 0, 0, 0, 60), ('TSI 006', 'Mutualista', 1, NULL, 'P', 0, 0, 0, 30)

INSERT INTO AportacionRD (IdAportacion, Codigo) VALUES ('TSI 001', 'TSI 001'), ('TSI 002', 'TSI 002'), ('TSI 003', 'TSI 003'), ('TSI 004', 'TSI 004'), ('TSI 005', 'TSI 005')

INSERT INTO CopiaNuevasAportaciones (IdAportacion) VALUES ('TSI 001'), ('TSI 002'), ('TSI 003'), ('TSI 004'), ('TSI 005')

INSERT INTO NuevasAportacionesExtranjeros (IdAportacion, Electronica) VALUES ('TSI 003', 0)

-- Robot: artículos que tiene dentro, regla de envío por defecto (0 = enviar) para este equipo.
INSERT INTO ArticuRowa (IdArticu, Stock) VALUES ('654321', 8), ('698765', 3)

INSERT INTO InfoRowa (IdArticu, IdHost, Estado) VALUES ('******', HOST_NAME(), 0), ('******', 'UNKNOW', 0)

INSERT INTO Medico (IdMedico, Nombre, Provincia, Alias, Calle, Poblacion, CodPostal, Telefono, Fax, Email, Observaciones, IdContador, Especialidad, Baja, NIF) VALUES
  ('282812345', 'DRA. ANA GARCÍA LÓPEZ', 'MADRID', 'GARCIA', 'C/ Salud, 3', 'MADRID', '28002', '910000001', '', 'ana.garcia@example.org', '', 1, 'MEDICINA FAMILIAR', 'N', '11111111H'),
  ('282867890', 'DR. LUIS PÉREZ MARTÍN', 'MADRID', 'PEREZ', 'C/ Hospital, 10', 'MADRID', '28003', '910000002', '', '', '', 2, 'PEDIATRÍA', 'N', '22222222J')

INSERT INTO Cliente (IdCliente, Per_Nombre, Per_Nif, Per_Direccion, Per_Poblacion, Per_Telefono, Fis_Nombre, Fis_Nif, Fis_Provincia) VALUES
  ('1', 'MARÍA SÁNCHEZ RUIZ', '33333333P', 'C/ Luna, 5', 'MADRID', '600000001', 'MARÍA SÁNCHEZ RUIZ', '33333333P', '2024-05-10'),
  ('2', 'JUAN TORRES GIL', '44444444A', 'C/ Sol, 7', 'MADRID', '600000002', 'JUAN TORRES GIL', '44444444A', NULL),
  ('3', 'CLIENTE DE BAJA', '55555555K', '', 'MADRID', '', 'CLIENTE DE BAJA', 's55555555K', NULL)

INSERT INTO ClienteAux (IdCliente, IdClienteFact, FechaNac, FechaAlta) VALUES ('1', NULL, '1950-02-01 00:00:00.000', '2020-01-15 00:00:00.000'), ('2', '1', NULL, NULL)

INSERT INTO Destinatario (fk_Cliente_1, TlfMovil) VALUES ('1', '600000011')

INSERT INTO Vendedor (IdVendedor, Nombre) VALUES (1, 'VENDEDOR UNO'), (2, 'VENDEDOR DOS'), (3, 'VENDEDOR BAJA')

INSERT INTO VendedorAux (IdVendedor, EsBaja) VALUES (1, 'N'), (3, 'S')

INSERT INTO Protocolo (IDPROTOCOLO, TITULO) VALUES (1, 'Protocolo de encargos'), (2, 'Protocolo urgente')

INSERT INTO Proveedor (IDPROVEEDOR, FIS_NOMBRE, XPROT_IDPROTOCOLO, XPROT_IDPROTOCOLO2, XPROT_IDPROTOCOLO3, XPROT_IDPROTOCOLO4) VALUES
  ('P01', 'DISTRIBUIDORA FARMACÉUTICA CENTRO', 1, 2, 0, 0), ('P02', 'COOPERATIVA NORTE', 0, 0, 0, 0)

INSERT INTO Situacion (Descripcion) VALUES ('Alta'), ('Baja'), ('Pendiente')

INSERT INTO GrupoIva (IdGrupoIva, Descripcion) VALUES (1, 'Superreducido 4%'), (2, 'Reducido 10%'), (3, 'General 21%')

INSERT INTO Bexterna (XProv_IdProveedor, IdBase, Descripcion) VALUES ('P01', 1, 'Base externa centro')

INSERT INTO Impor (Codigo, IdBase, Descripcion, Pvp, Pvf, TipoIVA, XProv_IdProveedor, IdArticuProveedor, FechaActualizacion) VALUES
  ('800001', 1, 'TIRAS REACTIVAS GLUCOSA 50 U', 24.5, 15.1, 1, 'P01', 'TR-50', '2025-01-10 00:00:00.000')

INSERT INTO GS1Registro (CN, LOTE, SERIE, FECHA, DESCRIPCION) VALUES ('654321', 'L2301', 'S0001', '2025-02-01 10:00:00.000', 'Envase verificado')

-- Una venta en contingencia pendiente de enviar.
INSERT INTO Venta (IdVenta, FechaHora) VALUES (1, '2025-03-01 09:30:00.000')

INSERT INTO LineaVenta (IdVenta, IdNLinea, Codigo, Descripcion, Cantidad, PVP, ImporteNeto, ImporteBruto) VALUES
  (1, 1, '654321', 'IBUPROFENO CINFA 600 MG 40 COMP', 1, 2.5, 1.0, 2.5)

INSERT INTO Contingencia (IdVenta, IdTipo, IdMotivo, DescMotivo, LibreStr1) VALUES (1, 'RE_VAL', '01', 'Caída del sistema', '12345678Z')

INSERT INTO LineaContingencia (IdVenta, IdNLinea, Enviado, Regimen, IdArticuPresc, DescripcionPresc, CantidadPresc, ImportePresc, TipoAportacion, CodReceta, FechaReceta,
  IdMotivoSust, DescMotivoSust, LibreStr1, LibreInt3, CIP, PIN, CITE, TLD, Visado, PrescripcionDOE, Subvencionado) VALUES
  (1, 1, 0, 'A', '654321', 'IBUPROFENO CINFA 600 MG 40 COMP', 1, 2.5, 'TSI 005', '1234567890123', '2025-02-28 00:00:00.000', '', '', '', 0, 'SNSA000000001', '', '', 'N', 'N', 'N', 'N')

-- Catálogo del Consejo.
INSERT INTO Consejo..BP_ESTAESPE (CODESTA, DESCRIPC) VALUES (1, 'ALTA'), (2, 'ALTA NO COMERCIALIZADA'), (3, 'BAJA')

INSERT INTO Consejo..EstadosAEM (CODESTADO, DESCRIPCION) VALUES (0, 'Autorizado'), (1, 'Suspendido'), (2, 'Revocado')

INSERT INTO Consejo..Espepara (Codigo, Nombre, Presentacion, PrecioVenta, PrecioFactura, Aportacion, Dispensacion, GrupoTerapeutico, EspecialControl, Unidades, ESPUNIE1, TIPO, FECHAEXCFINANCIACION, FECHAEXCSS, CODESTA, EFG, FORMAFARMACEUTICA) VALUES
  ('654321', 'IBUPROFENO CINFA', '600 MG 40 COMPRIMIDOS', 2.5, 2.4, 'AR', 'R', 'M01AE', NULL, 40, 40, 'E', NULL, NULL, 1, 'EFG', 'COMPRIMIDO'),
  ('712345', 'IBUPROFENO NORMON', '600 MG 40 COMPRIMIDOS', 2.3, 2.2, 'AR', 'R', 'M01AE', NULL, 40, 40, 'E', NULL, NULL, 1, 'EFG', 'COMPRIMIDO'),
  ('698765', 'PARACETAMOL KERN', '1 G 40 COMPRIMIDOS', 1.9, 1.8, 'AR', 'R', 'N02BE', NULL, 40, 40, 'E', NULL, NULL, 1, 'EFG', 'COMPRIMIDO'),
  ('600001', 'OMEPRAZOL STADA', '20 MG 28 CAPSULAS', 2.1, 2.0, 'AR', 'R', 'A02BC', NULL, 28, 28, 'E', NULL, NULL, 1, 'EFG', 'CAPSULA'),
  ('700002', 'ALPRAZOLAM NORMON', '0,5 MG 30 COMPRIMIDOS', 1.6, 1.5, 'AR', 'R', 'N05BA', 'P', 30, 30, 'E', NULL, NULL, 1, 'EFG', 'COMPRIMIDO'),
  ('711111', 'IBUPROFENO KERN', '600 MG 40 COMPRIMIDOS', 2.4, 2.3, 'AR', 'R', 'M01AE', NULL, 40, 40, 'E', NULL, NULL, 2, 'EFG', 'COMPRIMIDO'),
  ('722222', 'VITAMINA C EFERVESCENTE', '1 G 20 COMPRIMIDOS', 5.75, 4.0, 'EXO', 'L', 'A11GA', NULL, 20, 20, 'E', '2012-09-01 00:00:00.000', NULL, 1, NULL, 'COMPRIMIDO'),
  ('400003', 'CREMA HIDRATANTE', '50 ML', 9.95, NULL, NULL, NULL, NULL, NULL, NULL, 1, 'P', NULL, NULL, 1, NULL, 'CREMA')

UPDATE Consejo..Espepara SET NoSustituible = 1 WHERE Codigo = '700002'

UPDATE Consejo..Espepara SET ObligadaSustitucion = 1 WHERE Codigo = '654321'

INSERT INTO Consejo..EspeparaCCAA (CODIGO, APORTACION) VALUES ('722222', 'EXO')

INSERT INTO Consejo..GTVMPP (CODIGO, Descripcion) VALUES ('VMPP2345', 'IBUPROFENO 600 MG 40 COMPRIMIDOS ORAL')

INSERT INTO Consejo..EspeciAux (CODIGO, PRef, GTVMPP, EstadoAEM) VALUES
  ('654321', 2.6, 'VMPP2345', 0), ('712345', 2.6, 'VMPP2345', 0), ('711111', 2.6, 'VMPP2345', 1), ('698765', 1.95, NULL, 0)

INSERT INTO Consejo..BP_FARMADAT (Especod, CODVALORATO) VALUES (7111115, 'NODIS')

INSERT INTO Consejo..Acti (Codigo, Nombre) VALUES ('2345', 'IBUPROFENO'), ('3456', 'PARACETAMOL'), ('4567', 'OMEPRAZOL')

INSERT INTO Consejo..Compos (CODIGO, Pactivo, Cantidad, Unidad) VALUES
  ('654321', '2345', 600, 'MG'), ('712345', '2345', 600, 'MG'), ('711111', '2345', 600, 'MG'), ('698765', '3456', 1000, 'MG'), ('600001', '4567', 20, 'MG')

INSERT INTO Consejo..Parafar_Clase (Codigo, Clase) VALUES ('400003', 6)

INSERT INTO Consejo..HistoCambioCodigo (CodigoNew, CodigoOld) VALUES ('654321', '654320')

INSERT INTO Consejo..Version (Version) VALUES ('2025.03')
