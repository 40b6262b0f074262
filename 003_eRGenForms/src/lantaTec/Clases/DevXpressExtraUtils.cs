using DevExpress.XtraEditors;
using System;

namespace lantaTec.Clases
{
    /// <summary>
    /// Static helpers for DevExpress editors: animated split container moves and setting text and
    /// tooltip together.
    /// </summary>
    public class DevXpressExtraUtils
    {
        /// <summary>
        /// Modifica a modalidad animada las propiedades SplitterPosition y PanelVisibility de la clase SplitterContainerControl
        /// </summary>
        /// <param name="Splitter">Control que desea modificar</param>
        /// <param name="EndVisibility">La visibilidad final de los Paneles(Panel1 y/o Panel2](Both,Panel1,Panel2)</param>
        public static void AnimatedSplitterMove(DevExpress.XtraEditors.SplitContainerControl Splitter, DevExpress.XtraEditors.SplitPanelVisibility EndVisibility)
        {
            
                AnimatedSplitterMove(Splitter, EndVisibility, 20);
             
        }

        /// <summary>
        /// Modifica a modalidad animada las propiedades SplitterPosition y PanelVisibility de la clase SplitterContainerControl
        /// </summary>
        /// <param name="Splitter">Control que desea modificar</param>
        /// <param name="EndVisibility">La visibilidad final de los Paneles(Panel1 y/o Panel2](Both,Panel1,Panel2)</param>
        /// <param name="Speed">El porcentaje de 100% de la posición del Splitter o de 100% del SplitterContainerControl</param>
        public static void AnimatedSplitterMove(DevExpress.XtraEditors.SplitContainerControl Splitter, DevExpress.XtraEditors.SplitPanelVisibility EndVisibility, int Speed)
        {
            AnimatedSplitterMove(Splitter, EndVisibility, null, Speed);
        }

        /// <summary>
        /// Modifica la posición del Splitter en el SplitterContainerControl en modalidad animada
        /// </summary>
        /// <param name="Splitter">Control que desea modificar</param>
        /// <param name="SplitterPosition">Posición final del Splitter</param>
        public static void AnimatedSplitterMove(DevExpress.XtraEditors.SplitContainerControl Splitter, int SplitterPosition)
        {
            AnimatedSplitterMove(Splitter, SplitterPosition, 20);
        }

        /// <summary>
        /// Modifica la posición del Splitter en el SplitterContainerControl en modalidad animada
        /// </summary>
        /// <param name="Splitter">Control que desea modificar</param>
        /// <param name="SplitterPosition">Posición final del Splitter</param>
        /// <param name="Speed">El porcentaje de 100% de la posición del Splitter o de 100% del SplitterContainerControl</param>
        public static void AnimatedSplitterMove(DevExpress.XtraEditors.SplitContainerControl Splitter, int SplitterPosition, int Speed)
        {
            AnimatedSplitterMove(Splitter, DevExpress.XtraEditors.SplitPanelVisibility.Both, SplitterPosition, Speed);
        }

        /// <summary>
        /// Modifica a modalidad animada las propiedades SplitterPosition y PanelVisibility de la clase SplitterContainerControl
        /// </summary>
        /// <param name="Splitter">Control que desea modificar</param>
        /// <param name="EndVisibility">La visibilidad final de los Paneles(Panel1 y/o Panel2](Both,Panel1,Panel2)</param>
        /// <param name="SplitterPosition">Posición final del Splitter (si es null se toma en cuenta EndVisibility)</param>
        /// <param name="Speed">El porcentaje de 100% de la posición del Splitter o de 100% del SplitterContainerControl</param>
        public static void AnimatedSplitterMove(DevExpress.XtraEditors.SplitContainerControl Splitter, DevExpress.XtraEditors.SplitPanelVisibility EndVisibility, int? SplitterPosition, int Speed)
        {
            int ss = 0;
            int start = 0;
            // Step size is Speed percent of the target position, or of the container's width or
            // height when there is no target. Example: a width of 800 and Speed 20 give 160 px per
            // step.
            int speed = ((SplitterPosition == null) ? (Splitter.Horizontal ? Splitter.Width : Splitter.Height) : (int)SplitterPosition) * Speed / 100;
            // A zero step would never move the splitter, so at least 1 px is used.
            speed = speed == 0 ? 1 : speed;
            
            switch (EndVisibility)
            {
                case DevExpress.XtraEditors.SplitPanelVisibility.Both:                    
                    switch (Splitter.PanelVisibility)
                    {
                        case DevExpress.XtraEditors.SplitPanelVisibility.Both:
                            if (SplitterPosition == null)
                                return;

                            // Step toward the target: negative when the splitter sits past it,
                            // otherwise positive.
                            speed = Splitter.SplitterPosition > (int)SplitterPosition ? speed * -1 : speed < 0 ? speed * -1 : speed;
                            // If the splitter already sits at the target, the loop does not run.
                            start = (int)SplitterPosition;
                            break;
                        case DevExpress.XtraEditors.SplitPanelVisibility.Panel1:
                            // Before showing Panel2 again, park the splitter at the collapsed edge
                            // so it can slide open from there.
                            Splitter.SplitterPosition = Splitter.Horizontal ? (Splitter.FixedPanel == DevExpress.XtraEditors.SplitFixedPanel.Panel2 ? 0 : Splitter.Width) : (Splitter.FixedPanel == DevExpress.XtraEditors.SplitFixedPanel.Panel2 ? 0 : Splitter.Height);
                            Splitter.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                            // The sign depends on FixedPanel because SplitterPosition is measured
                            // from the fixed panel's side.
                            speed = Splitter.FixedPanel != DevExpress.XtraEditors.SplitFixedPanel.Panel2 ? speed * -1 : speed;
                            start = 0;
                            break;
                        case DevExpress.XtraEditors.SplitPanelVisibility.Panel2:
                            Splitter.SplitterPosition = 0;
                            Splitter.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                            // Keeps Panel2's minimum small so the splitter can travel close to the
                            // far edge.
                            Splitter.Panel2.MinSize = 5;
                            start = Splitter.Horizontal ? Splitter.Width : Splitter.Height;
                            speed = Splitter.FixedPanel == DevExpress.XtraEditors.SplitFixedPanel.Panel2 ? speed * -1 : speed;
                            break;
                        default:
                            break;
                    }
                    break;
                case DevExpress.XtraEditors.SplitPanelVisibility.Panel1:
                    switch (Splitter.PanelVisibility)
                    {
                        case DevExpress.XtraEditors.SplitPanelVisibility.Panel1:
                            return;
                        case DevExpress.XtraEditors.SplitPanelVisibility.Both:
                            // The step is based on Panel2's current size. Example: width 800,
                            // position 300 and Speed 20 give (800 - 300) * 20 / 100 = 100.
                            ss = Splitter.Horizontal ? Splitter.Width : Splitter.Height;                            
                            speed = ((ss - Splitter.SplitterPosition) * Speed / 100);
                            speed = speed == 0 ? 1 : speed;
                            break;
                        default:
                            // With only Panel2 visible, show both from position 0 first, so there
                            // is a range to animate across.
                            Splitter.SplitterPosition = 0;
                            Splitter.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                            break;
                    }
                    Splitter.Panel2.MinSize = 5;
                    start = Splitter.Horizontal ? Splitter.Width : Splitter.Height;
                    speed = Splitter.FixedPanel == DevExpress.XtraEditors.SplitFixedPanel.Panel2 ? speed * -1 : speed;
                    break;
                case DevExpress.XtraEditors.SplitPanelVisibility.Panel2:
                    switch (Splitter.PanelVisibility)
                    {
                        case DevExpress.XtraEditors.SplitPanelVisibility.Panel2:
                            return;
                        case DevExpress.XtraEditors.SplitPanelVisibility.Both:
                            // The step is based on Panel1's current size, the part that is about
                            // to collapse.
                            speed = Splitter.SplitterPosition * Speed / 100;
                            speed = speed == 0 ? 1 : speed;
                            break;
                        default:
                            // With only Panel1 visible, show both from the full size first, then
                            // slide down toward 0.
                            Splitter.SplitterPosition = Splitter.Horizontal ? Splitter.Width : Splitter.Height;
                            Splitter.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                            break;
                    }
                    speed = Splitter.FixedPanel == DevExpress.XtraEditors.SplitFixedPanel.Panel1 ? speed * -1 : speed;
                    start = 0;
                    break;
                default:
                    break;
            }

            // The loop ends once a step leaves SplitterPosition unchanged, which happens when the
            // control clamps it at an edge or it was clamped to the target below. start is only a
            // "previous position" marker here, so its initial value must differ from the current
            // position or nothing animates.
            while (Splitter.SplitterPosition != start)
            {
                // Remember the position before this step so the next check can detect that the
                // move stalled.
                start = Splitter.SplitterPosition;
                Splitter.SplitterPosition += speed;

                // Clamp to the requested position so the last step does not overshoot it; the
                // following pass then sees no change and exits.
                if (SplitterPosition != null && speed > 0 && Splitter.SplitterPosition >= SplitterPosition) Splitter.SplitterPosition = (int)SplitterPosition;

                if (SplitterPosition != null && speed < 0 && Splitter.SplitterPosition <= SplitterPosition) Splitter.SplitterPosition = (int)SplitterPosition;
                // Lets the form repaint between steps. Other queued events also run here while
                // this call is still on the stack.
                System.Windows.Forms.Application.DoEvents();
            
            }

            // Panels are hidden only after the splitter reaches the edge, so the collapse is seen
            // as a slide and not a jump.
            Splitter.PanelVisibility = EndVisibility;
            System.Windows.Forms.Application.DoEvents();
        }


        public static void SetTextInDevExpressControl(DevExpress.XtraEditors.BaseControl Control, string Texto)
        {
            // A null text becomes empty, so Text and ToolTip always hold the same string.
            string strFinal = String.IsNullOrEmpty(Texto) ? "" : Texto;
            Control.Text = strFinal;
            Control.ToolTip = strFinal;
        }
    }
}
