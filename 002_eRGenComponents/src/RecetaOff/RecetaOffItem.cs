namespace eRGenComponents.RecetaOff
{
  using System;

  /// <summary>
  /// Una operación fuera de línea (pendiente de cierre): una fila de la tabla ERRecetaOff.
  /// RecetaOffManager la lee y la escribe, y RecetaOffForm la muestra en su rejilla.
  /// </summary>
  public class RecetaOffItem
  {
      #region Enumeraciones

      /// <summary>
      /// Estado de la operación; se guarda como entero en la columna Estado.
      /// </summary>
      public enum ESTADOEnum
      {
          /// <summary>Operación realizada fuera de línea que aún no se ha cerrado.</summary>
          Pendiente = 0,
          /// <summary>Operación ya cerrada.</summary>
          Cerrada = 1,
          /// <summary>Operación borrada por el usuario.</summary>
          Borrada = 2
      }

      #endregion

      #region Variables

      private int _IdRecetaOff;
      private DateTime _FechaHora = DateTime.Now;
      private int _IdVendedor;
      private string _Puesto = string.Empty;
      private string _IdUsuario = string.Empty;
      private string _DescripcionUsuario = string.Empty;
      private ESTADOEnum _Estado = ESTADOEnum.Pendiente;
      private string _Memo = string.Empty;

      #endregion

      #region Propiedades

      /// <summary>
      /// Identificador de la operación (columna Id, identidad).
      /// </summary>
      public int IdRecetaOff
      {
          get { return _IdRecetaOff; }
          set { _IdRecetaOff = value; }
      }

      /// <summary>
      /// Fecha y hora de la operación.
      /// </summary>
      public DateTime FechaHora
      {
          get { return _FechaHora; }
          set { _FechaHora = value; }
      }

      /// <summary>
      /// Vendedor que realizó la operación.
      /// </summary>
      public int IdVendedor
      {
          get { return _IdVendedor; }
          set { _IdVendedor = value; }
      }

      /// <summary>
      /// Puesto (equipo) desde el que se realizó la operación.
      /// </summary>
      public string Puesto
      {
          get { return _Puesto; }
          set { _Puesto = value; }
      }

      /// <summary>
      /// Identificador del usuario (paciente) de la operación.
      /// </summary>
      public string IdUsuario
      {
          get { return _IdUsuario; }
          set { _IdUsuario = value; }
      }

      /// <summary>
      /// Descripción del usuario (columna DescUsuario).
      /// </summary>
      public string DescripcionUsuario
      {
          get { return _DescripcionUsuario; }
          set { _DescripcionUsuario = value; }
      }

      /// <summary>
      /// Estado de la operación.
      /// </summary>
      public ESTADOEnum Estado
      {
          get { return _Estado; }
          set { _Estado = value; }
      }

      /// <summary>
      /// Datos de la operación (la prescripción entre ellos).
      /// </summary>
      public string Memo
      {
          get { return _Memo; }
          set { _Memo = value; }
      }

      #endregion
  }
}
