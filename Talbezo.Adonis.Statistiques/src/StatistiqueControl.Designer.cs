namespace Talbezo.Adonis.Statistiques
{
	partial class StatistiqueControl
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.mDatagrid = new System.Windows.Forms.DataGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mCbVariables = new System.Windows.Forms.ComboBox();
			this.mCbDispositifs = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.mCbNiveauIntegration = new System.Windows.Forms.ComboBox();
			this.mBtnFiltrer = new System.Windows.Forms.Button();
			this.mBtnStats = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mDatagrid
			// 
			this.mDatagrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																				 | System.Windows.Forms.AnchorStyles.Left)
																				| System.Windows.Forms.AnchorStyles.Right)));
			this.mDatagrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.mDatagrid.Location = new System.Drawing.Point( 3, 3 );
			this.mDatagrid.Name = "mDatagrid";
			this.mDatagrid.Size = new System.Drawing.Size( 485, 461 );
			this.mDatagrid.TabIndex = 0;
			this.mDatagrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mDatagrid_MouseDown);
			this.mDatagrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mDatagrid_KeyPress);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point( 246, 470 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 110, 40 );
			this.label1.Text = "Dispo";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point( 4, 471 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 200, 40 );
			this.label2.Text = "Var";
			// 
			// mCbVariables
			// 
			this.mCbVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mCbVariables.Location = new System.Drawing.Point( 48, 470 );
			this.mCbVariables.Name = "mCbVariables";
			this.mCbVariables.Size = new System.Drawing.Size( 190, 41 );
			this.mCbVariables.TabIndex = 4;
			// 
			// mCbDispositifs
			// 
			this.mCbDispositifs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
																				| System.Windows.Forms.AnchorStyles.Right)));
			this.mCbDispositifs.Location = new System.Drawing.Point( 312, 468 );
			this.mCbDispositifs.Name = "mCbDispositifs";
			this.mCbDispositifs.Size = new System.Drawing.Size( 177, 41 );
			this.mCbDispositifs.TabIndex = 5;
			this.mCbDispositifs.SelectedIndexChanged += new System.EventHandler(this.mCbDispositifs_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.Location = new System.Drawing.Point( 4, 514 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 102, 40 );
			this.label3.Text = "Niveau";
			// 
			// mCbNiveauIntegration
			// 
			this.mCbNiveauIntegration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mCbNiveauIntegration.Location = new System.Drawing.Point( 93, 514 );
			this.mCbNiveauIntegration.Name = "mCbNiveauIntegration";
			this.mCbNiveauIntegration.Size = new System.Drawing.Size( 145, 41 );
			this.mCbNiveauIntegration.TabIndex = 9;
			this.mCbNiveauIntegration.SelectedIndexChanged += new System.EventHandler(this.mCbNiveauIntegration_SelectedIndexChanged);
			// 
			// mBtnFiltrer
			// 
			this.mBtnFiltrer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mBtnFiltrer.BackColor = System.Drawing.Color.Thistle;
			this.mBtnFiltrer.Location = new System.Drawing.Point( 244, 515 );
			this.mBtnFiltrer.Name = "mBtnFiltrer";
			this.mBtnFiltrer.Size = new System.Drawing.Size( 130, 40 );
			this.mBtnFiltrer.TabIndex = 10;
			this.mBtnFiltrer.Text = "Filtrer...";
			this.mBtnFiltrer.Click += new System.EventHandler(this.mBtnFiltrer_Click);
			// 
			// mBtnStats
			// 
			this.mBtnStats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
																				| System.Windows.Forms.AnchorStyles.Right)));
			this.mBtnStats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.mBtnStats.Location = new System.Drawing.Point( 377, 515 );
			this.mBtnStats.Name = "mBtnStats";
			this.mBtnStats.Size = new System.Drawing.Size( 112, 40 );
			this.mBtnStats.TabIndex = 11;
			this.mBtnStats.Text = "Voir";
			this.mBtnStats.Click += new System.EventHandler(this.mBtnStats_Click);
			// 
			// StatistiqueControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 192F, 192F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add( this.mBtnStats );
			this.Controls.Add( this.mBtnFiltrer );
			this.Controls.Add( this.mCbNiveauIntegration );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.mCbDispositifs );
			this.Controls.Add( this.mCbVariables );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.mDatagrid );
			this.Name = "StatistiqueControl";
			this.Size = new System.Drawing.Size( 491, 564 );
			this.ResumeLayout( false );
		}


		#endregion

		private System.Windows.Forms.DataGrid mDatagrid;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox mCbVariables;
		private System.Windows.Forms.ComboBox mCbDispositifs;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox mCbNiveauIntegration;
		private System.Windows.Forms.Button mBtnFiltrer;
		private System.Windows.Forms.Button mBtnStats;
	}
}
