using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace eRGenFunctions
{
	/// <summary>
	/// Flags enum, so options can be combined with |.
	/// </summary>
	[Flags()]
	public enum FormatOptions
	{
		ToLocalDateTimes = 1
	}

	/// <summary>
	/// Reflection-based copying between objects, DataRows and form controls, matched by property or
	/// column name.
	/// </summary>
	public class CGridUtils
	{
		public static void PopulateGrid(ref DataTable Tabla, object[] Instancias)
		{
			PopulateGrid(ref Tabla, Instancias, false);
		}

		public static void PopulateGrid(ref DataTable Tabla, object[] Instancias, bool Append)
		{
			PopulateGrid(ref Tabla, Instancias, Append, false);
		}

		public static void PopulateGrid(ref DataTable Tabla, object[] Instancias, bool Append, bool ShowProgress)
		{
			PopulateGrid(ref Tabla, Instancias, Append, false, null);
		}

		/// <summary>
		/// Columns are matched against the properties of the first instance only. An empty
		/// Instancias throws inside the try and leaves propiedades null; the loop then adds
		/// nothing.
		/// </summary>
		public static void PopulateGrid(ref DataTable Tabla, object[] Instancias, bool Append, bool ShowProgress, FormatOptions? Opciones)
		{
			if (Tabla == null) {
				return;
			}

			DataRow dr = null;
			if (!Append) {
				Tabla.Rows.Clear();
			}
			List<string> lstPropiedades = new List<string>();
			string[] propiedades = null;

			try {
				foreach (DataColumn item in Tabla.Columns) {
					// A column name with dots is treated as a path through nested properties, for
					// example "Cliente.Nombre".
					if (item.ColumnName.Contains(".")) {
						if (HasProperty(Instancias[0], item.ColumnName, '.')) {
							lstPropiedades.Add(item.ColumnName);
						}
					} else {
						if (Instancias[0].GetType().GetProperty(item.ColumnName) != null) {
							lstPropiedades.Add(item.ColumnName);
						}
					}
				}
			} catch {
				lstPropiedades = null;
			}

			if (lstPropiedades != null) {
				propiedades = lstPropiedades.ToArray();
				lstPropiedades = null;
			}

			foreach (object o in Instancias) {
				dr = Tabla.NewRow();
				// Without a precomputed list, every column is tried on every object.
				if (propiedades == null) {
					ObjectToRow(ref dr, o, Opciones);
				} else {
					ObjectToRow(ref dr, o, Opciones, propiedades);
				}
				Tabla.Rows.Add(dr);
			}
		}

		/// <summary>
		/// Walks one path segment at a time. A null intermediate value throws to the caller.
		/// </summary>
		private static bool HasProperty(object obj, string multipleProperties, char separator)
		{
			string[] vector = multipleProperties.Split(separator);
			if (vector.Length > 1) {
				return (obj.GetType().GetProperty(vector[0]) != null && HasProperty(obj.GetType().GetProperty(vector[0]).GetValue(obj, null), multipleProperties.Substring(vector[0].Length + 1), separator));
			} else {
				return (obj.GetType().GetProperty(vector[0]) != null);
			}
		}

		public static object RowToObject(System.Type ReturnType, DataRow Row)
		{
			return RowToObject(ReturnType, Row, null);
		}

		public static object RowToObject(System.Type ReturnType, DataRow Row, FormatOptions? Opciones)
		{
			//Devuelve un objeto a partir de el DataRow mapeando las propiedades
			//y DataColumns en los que haya coincidencia en los nombres

			object returnValue = null;

			try {

				returnValue = Activator.CreateInstance(ReturnType);
				Type objType = returnValue.GetType();

				// Columns with no matching property, or values that cannot convert (DBNull
				// included), are skipped one by one. Those properties keep their defaults.
				foreach (DataColumn dc in Row.Table.Columns) {
					try {
						object item = Row[dc];
						PropertyInfo prop = objType.GetProperty(dc.ColumnName);

						Type tp = prop.PropertyType;
						//En caso de permitir nulos lo tenemos que tener en cuenta para no cascar el convert
						if (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)) {
							tp = Nullable.GetUnderlyingType(prop.PropertyType);
						}

						if (tp.IsEnum) {
							// Enums are parsed from the text of the value, so both names and
							// numeric strings work.
							item = Enum.Parse(tp, item.ToString());
						} else if (tp != typeof(object)) {
							item = Convert.ChangeType(item, tp);
						}

						//Change item to field format (Timezone)
						ApplyFormatOptions(ref item, Opciones);

						objType.InvokeMember(dc.ColumnName, System.Reflection.BindingFlags.SetProperty, null, returnValue, new object[] {
							item
						});
					} catch (Exception ex) {
					}
				}

			} catch {
			}

			return returnValue;
		}

		public static void ObjectToRow(ref DataRow Row, object ObjInstancia)
		{
			ObjectToRow(ref Row, ObjInstancia, null);
		}

		public static void ObjectToRow(ref DataRow Row, object ObjInstancia, FormatOptions? Opciones)
		{
			//Realiza el copiado de todas las propiedades del objeto y el Row.Table.Column (DataTable)
			//que se llamen igual
			object item = null;
			foreach (DataColumn dc in Row.Table.Columns) {
				try {
					// Every column is attempted. A column whose path cannot be resolved gets ""
					// from GetNavigationValue, and a failed assignment leaves the cell unset.
					item = GetNavigationValue(ObjInstancia, dc.ColumnName, '.');
					ApplyFormatOptions(ref item, Opciones);
					Row[dc] = item;
				} catch {
				}
			}
		}

		public static void ObjectToRow(ref DataRow Row, object ObjInstancia, FormatOptions? Opciones, string[] Properties)
		{
			//Realiza el copiado de todas las propiedades del objeto y el Row.Table.Column (DataTable)
			//que se llamen igual

			object item = null;
			foreach (string propiedad in Properties) {
				try {
					item = GetNavigationValue(ObjInstancia, propiedad, '.');
					ApplyFormatOptions(ref item, Opciones);
					Row[propiedad] = item;
				} catch {
				}
			}

		}

		/// <summary>
		/// "---" is shown when there is no value, and no format table is used.
		/// </summary>
		public static void PopulateDetail(string Key, object Source, char Separator, Control Container)
		{
			PopulateDetail(Key, Source, Separator, Container, "---", null);
		}

		public static void PopulateDetail(string Key, object Source, char Separator, Control Container, string EmptyString, Hashtable Formats)
		{
			//Recibe un nombre de control y si no lo es intenta buscarlo en subcontenedores que tubiera el pasado
			//como parametro.
			//El campo es un campo que a sido creado de forma dinámica en esRGen o a dado de alta en el método InitComponent
			//de la maquina. Puede ser un campo de una tabla del dataset o bien un campo de un objeto que escenifique
			//un albaran valorado o un pedido.

			if (Container.Name.Contains(Key)) {
				string itmText = EmptyString;
				if (Source != null) {
					try {
						string DataField = Container.Name.Replace(Key, string.Empty);
						object itm = GetNavigationValue(Source, DataField, Separator);
						// Formats maps a value's Type to a string.Format pattern such as "{0:N2}".
						// A null value throws here and the label keeps EmptyString.
						if (Formats != null && Formats.ContainsKey(itm.GetType())) {
							string patt = Formats[itm.GetType()].ToString();

							itmText = string.Format(patt, itm);
						} else {
							itmText = itm.ToString();
						}

						if (string.IsNullOrEmpty(itmText)) {
							itmText = EmptyString;
						}
					} catch {
					}
				}
				Container.Text = itmText;
			}

			// Recurses into every child, so nested panels are filled too, even when the container
			// itself matched.
			if (Container.HasChildren) {
				foreach (Control ctrChildren in Container.Controls) {
					PopulateDetail(Key, Source, Separator, ctrChildren, EmptyString, Formats);
				}
			}
		}

		/// <summary>
		/// Resolves a separator-delimited path through properties or DataRow columns. A DataRow
		/// value in the middle of the path is read by column name.
		/// </summary>
		private static object GetNavigationValue(object Source, string Path, char Separator)
		{
			string sProp = string.Empty;
			string sAux = string.Empty;
			object oAux;

			try {
				//Comprobamos si tiene .
				if (Path.Contains(Separator.ToString())) {
					//Tenemos apuntadores a otros objetos -> Leemos
					sProp = Path.Split(Separator)[0];
					// Removes the first segment and its separator to get the rest of the path.
					sAux = Path.Replace(sProp + Separator, string.Empty);
					if (Source is DataRow) {
						oAux = GetNavigationValue(((DataRow)Source)[sProp], sAux, Separator);
					} else {
						oAux = GetNavigationValue(Source.GetType().GetProperty(sProp).GetValue(Source, null), sAux, Separator);
					}
				} else {
					//No tenemos apuntadores ->Nos quedamos con el valor
					if (Source is DataRow) {
						oAux = ((DataRow)Source)[Path];
					} else {
						oAux = Source.GetType().GetProperty(Path).GetValue(Source, null);
					}
				}
			} catch {
				//Si la propiedad es numerica y no la encuentra nos quedamos con el Source
				if (!string.IsNullOrEmpty(Path) && CValidaciones.IsNumericString(Path)) {
					oAux = Source;
				} else {
					oAux = string.Empty;
				}
			}

			return oAux;
		}

		private static void ApplyFormatOptions(ref object Value, FormatOptions? Options)
		{
			if (Options != null) {
				if ((Options & FormatOptions.ToLocalDateTimes) == FormatOptions.ToLocalDateTimes) {
					//Validate if it is a DateTime
					if (Value is DateTime) {
						DateTime dt = (DateTime)Value;
						// ToLocalTime treats Unspecified values as UTC, so they are shifted as
						// well. Values already Local are left as they are.
						if (dt.Kind != DateTimeKind.Local) {
							Value = ((DateTime)Value).ToLocalTime();
						}
					}
				}
			}
		}

	}
}
