namespace qualeRex.View.Modules
{
    partial class ModPrescripcionesPendientes
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 16);
            this.label3.TabIndex = 28;
            this.label3.Text = "Sexo:";
            // 
            // lblxPacNombre
            // 
            this.lblxPacNombre.AutoSize = true;
            this.lblxPacNombre.BackColor = System.Drawing.Color.Transparent;
            this.lblxPacNombre.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPacNombre.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPacNombre.Location = new System.Drawing.Point(118, 12);
            this.lblxPacNombre.Name = "lblxPacNombre";
            this.lblxPacNombre.Size = new System.Drawing.Size(23, 16);
            this.lblxPacNombre.TabIndex = 27;
            this.lblxPacNombre.Text = "---";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(12, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 16);
            this.label5.TabIndex = 26;
            this.label5.Text = "Nombre:";
            // 
            // lblxPacApell
            // 
            this.lblxPacApell.AutoSize = true;
            this.lblxPacApell.BackColor = System.Drawing.Color.Transparent;
            this.lblxPacApell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPacApell.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPacApell.Location = new System.Drawing.Point(118, 34);
            this.lblxPacApell.Name = "lblxPacApell";
            this.lblxPacApell.Size = new System.Drawing.Size(23, 16);
            this.lblxPacApell.TabIndex = 25;
            this.lblxPacApell.Text = "---";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(12, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 16);
            this.label7.TabIndex = 24;
            this.label7.Text = "Apellidos:";
            // 
            // panelControl12
            // 
            this.panelControl12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelControl12.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelControl12.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelControl12.Appearance.Options.UseBackColor = true;
            this.panelControl12.Appearance.Options.UseBorderColor = true;
            this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl12.Controls.Add(this.memoEdit1);
            this.panelControl12.Location = new System.Drawing.Point(12, 81);
            this.panelControl12.Name = "panelControl12";
            this.panelControl12.Size = new System.Drawing.Size(480, 68);
            this.panelControl12.TabIndex = 24;
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit1.Location = new System.Drawing.Point(2, 2);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEdit1.Size = new System.Drawing.Size(476, 64);
            this.memoEdit1.TabIndex = 10;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(9, 67);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(95, 13);
            this.label20.TabIndex = 11;
            this.label20.Text = "Observaciones:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(9, 15);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(36, 13);
            this.label24.TabIndex = 9;
            this.label24.Text = "Tipo:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(251, 17);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(49, 13);
            this.label27.TabIndex = 8;
            this.label27.Text = "Motivo:";
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "descTipo";
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 33);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(234, 21);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.ValueMember = "idTipo";
            // 
            // comboBox2
            // 
            this.comboBox2.DisplayMember = "descMotivo";
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(254, 33);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(234, 21);
            this.comboBox2.TabIndex = 6;
            this.comboBox2.ValueMember = "idMotivo";
            // 
            // bsMotivos
            // 
            this.bsMotivos.DataMember = "tablaMotivos";
            this.bsMotivos.DataSource = typeof(qualeRex.Beans.Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias);
            // 
            // TimerGridDelay
            // 
            this.TimerGridDelay.Tick += new System.EventHandler(this.SelectTextInEditor);
            // 
            // bsPrescripcionesDispensables
            // 
            this.bsPrescripcionesDispensables.DataSource = typeof(qualeRex.Model.CreditoPrescripcion);
            // 
            // bsTipos
            // 
            this.bsTipos.DataMember = "tablaTipos";
            this.bsTipos.DataSource = typeof(qualeRex.Beans.Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias);
            // 
            // timerRobotF5
            // 
            this.timerRobotF5.Interval = 1000;
            this.timerRobotF5.Tick += new System.EventHandler(this.timerRobotF5_Tick);
            // 
            // ordenacion
            // 
            this.ordenacion.Caption = "ordenacion";
            this.ordenacion.FieldName = "ordenacion";
            this.ordenacion.Name = "ordenacion";
            this.ordenacion.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.ordenacion.Visible = true;
            // 
            // ModPrescripcionesPendientes
            // 
            this.Controls.Add(this.PendientesMainSplitContainerControl);
            this.Name = "ModPrescripcionesPendientes";
            this.Size = new System.Drawing.Size(759, 439);
            this.Load += new System.EventHandler(this.ModPrescripcionesPendientes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ModPrescripcionesPendientes_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.PendientesMainSplitContainerControl)).EndInit();
            this.PendientesMainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFirmar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlCarga)).EndInit();
            this.gControlCarga.ResumeLayout(false);
            this.gControlCarga.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBarCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PendientesSubSplitContainerControl)).EndInit();
            this.PendientesSubSplitContainerControl.ResumeLayout(false);
            this.PanelGrid.ResumeLayout(false);
            this.PanelGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            this.panelControl10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPendientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescPendientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pControlLinSelect)).EndInit();
            this.pControlLinSelect.ResumeLayout(false);
            this.pControlLinSelect.PerformLayout();
            this.PanelPropiedades.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xTabInfoPrescripcion)).EndInit();
            this.xTabInfoPrescripcion.ResumeLayout(false);
            this.xTabGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabImportes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).EndInit();
            this.panelControl21.ResumeLayout(false);
            this.panelControl21.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.xTabPreciosMenores.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            this.xTabPrescripcion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt02)).EndInit();
            this.panelPropExt02.ResumeLayout(false);
            this.panelPropExt02.PerformLayout();
            this.xTabDispensacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).EndInit();
            this.panelPropExt03.ResumeLayout(false);
            this.panelPropExt03.PerformLayout();
            this.xTabErrores.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelErroresServicio)).EndInit();
            this.panelErroresServicio.ResumeLayout(false);
            this.xTabDiligencia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            this.panelControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditObservaciones.Properties)).EndInit();
            this.xTabMedico.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.xTabAdvertencias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.xTabCredito.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            this.xTabUltimaDispensacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            this.xTabPaciente.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMotivos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPrescripcionesDispensables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTipos)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
