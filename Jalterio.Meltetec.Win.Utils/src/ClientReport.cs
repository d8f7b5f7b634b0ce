/*
 * Prints one client's record through a PrintDocument, drawing every page in the PrintPage handler.
 * Callers add profile groups with AddProfilGroup and then call Print. On every page the handler
 * draws the header. On the first page it also draws the general information block and estimates
 * the page count, then on each page it draws as many profile questions as fit. The point where the
 * next page resumes is kept in shared fields: the current page, the last group index, the last
 * question index and whether that group was finished. These fields are reset after the last page,
 * so a later Print starts again at page one.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Génère l'impression d'un client.
	/// </summary>
	public class ClientReport
	{
		/// <summary>
		/// Its PrintPage event is wired to pd_PrintPage in the constructor.
		/// </summary>
		private PrintDocument pd = new PrintDocument();
		private Client client = null;
		private Provinces provinces;
		private Countries countries = new Countries();
		private int pageWidth;
		private int pageHeight;
		/// <summary>
		/// Total shown in the page footer; it is first set from the height estimate on page one and
		/// afterwards only ever raised.
		/// </summary>
		private int nbPages;
		private int marginBottom = 20;
		private int marginHeader = 80;
		/// <summary>
		/// Also serves as the profile indent: DrawInfosProfil adds 20 while drawing a group's
		/// questions and sets it back to 25 after each group.
		/// </summary>
		private int marginLeft = 25;
		private TextDictionary dic;
		private Font standardFont = new Font("Verdana", 9);
		private Font headerCellFont = new Font("Verdana", 10, FontStyle.Bold);
		private Font headerPageFont = new Font("Verdana", 12, FontStyle.Bold);
		private Font headerTitleFont = new Font("Verdana", 12);
		private SolidBrush brush = new SolidBrush(Color.Black);
		private SolidBrush headerBrush = new SolidBrush(Color.LightGray);
		private Pen penPageBorder = new Pen(new SolidBrush(Color.Red), 2f);
		private Pen penStandardBorder = new Pen(new SolidBrush(Color.Black), 1f);
		/// <summary>
		/// Holds ProfilGroup items in the order they were added; lastQuestionGroupCode stores an
		/// index into this list.
		/// </summary>
		private System.Collections.ArrayList profilGroups = new System.Collections.ArrayList();
		private int currentPage = 1;
		private double profilHeight = 0;
		/// <summary>
		/// Index of the last question drawn in the current group, or -1 before any.
		/// </summary>
		private int lastQuestionCode = -1;
		/// <summary>
		/// Index of the last group started; -1 means none yet, so the first page begins at group 0.
		/// </summary>
		private int lastQuestionGroupCode = -1;
		/// <summary>
		/// False when a page ended inside a group, so the next page resumes that same group after
		/// lastQuestionCode.
		/// </summary>
		private bool groupCompleted = true;

		/// <summary>
		/// Objet qui gère l'impression.
		/// </summary>
		public PrintDocument PrintDocument
		{
			get { return pd; }
			// A document assigned here does not get pd_PrintPage attached; the constructor adds
			// the handler only to the document created with the field.
			set { pd = value; }
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="client">Le client concerné.</param>
		public ClientReport(Client client)
		{
			this.dic = new TextDictionary(this.GetType().FullName);
			this.dic.LoadFromFile();
			this.client = client;
			// The province list for the client's country is loaded once, at construction.
			this.provinces = new Provinces(this.client.Country);
			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
		}


		/// <summary>
		/// Méthode d'impression appelé par le bouton imprimer.
		/// </summary>
		public void Print()
		{
			// Raises PrintPage once per page, until the handler leaves HasMorePages false.
			pd.Print();
		}

		/// <summary>
		/// Méthode appelée par chaque page comprennant des éléments sur l'entête.
		/// </summary>
		/// <param name="g">Objet graphique.</param>
		private void DrawHeader(Graphics g)
		{
			StringFormat strFormat = new  StringFormat();
			strFormat.LineAlignment = StringAlignment.Near;
			strFormat.Trimming = StringTrimming.EllipsisCharacter ;
			// The enterprise name is held to the left half of the page in a box 40 high, with an
			// ellipsis when it does not fit.
			Rectangle headerRect = new Rectangle(marginLeft, 20, pageWidth/2, 40);
			g.DrawString(((SystemParameters)Session.getItem("SystemParameters")).EnterpriseName, this.headerPageFont, this.brush, headerRect, strFormat);
			strFormat.Alignment = StringAlignment.Far;
			// The date uses a full-width box with far alignment, so it sits at the right edge on
			// the same line as the name.
			headerRect = new Rectangle(marginLeft, 20, pageWidth, 20);
			g.DrawString(DateTime.Today.ToString("dd MMMM yyyy"), this.headerCellFont, this.brush, headerRect, strFormat);
		}

		/// <summary>
		/// Méthode appelée par la première page fournissant les informations générales du client.
		/// </summary>
		/// <param name="g">Objet graphique</param>
		private void DrawGeneralInfos(Graphics g)
		{
			StringFormat strFormat = new  StringFormat();
			strFormat.LineAlignment = StringAlignment.Center;
			Rectangle cellRect = new Rectangle(marginLeft, this.marginHeader, pageWidth, 20);
			g.FillRectangle(this.headerBrush, cellRect);
			g.DrawRectangle(this.penStandardBorder, cellRect);
			g.DrawString("   " + (string)this.dic.Definitions["GeneralInfoTitle"], this.headerCellFont, this.brush, cellRect, strFormat);
			int top = this.marginHeader + 50;
			int leftInfosTop = 0;
			int rightInfosBottom = 0;
			int rightSize = 0;
			// Right edge of the left column; with a pageWidth of 775 it is 347, and the right
			// column then runs from 387 (25 + 387 - 25) to 795.
			rightSize = (pageWidth/2) -40;
			top = this.DrawInfos(g, (string)this.dic.Definitions["Dossier"], this.client.CodeClientAffiche.ToString(), this.marginLeft, rightSize, top, false);
			// Saved after the file number row so that the right column starts level with the
			// first-name row.
			leftInfosTop = top;
			top = this.DrawInfos(g, (string)this.dic.Definitions["FName"], this.client.FirstName, this.marginLeft, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["LName"], this.client.LastName, this.marginLeft, rightSize, top, true);
			// Any gender other than M or m prints the Women label.
			top = this.DrawInfos(g, (string)this.dic.Definitions["Sex"], (this.client.Gender.ToUpper() == "M" ? (string)this.dic.Definitions["Men"] : (string)this.dic.Definitions["Women"]), this.marginLeft, rightSize, top, true);
			// DateTime.MinValue stands for no date and prints as an empty value.
			top = this.DrawInfos(g, (string)this.dic.Definitions["BirthDate"], (this.client.BirthDate == DateTime.MinValue ? "" : this.client.BirthDate.ToString("dd MMMM yyyy")), this.marginLeft, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["Address"], Convert.ToString(this.client.Address), this.marginLeft, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["City"], Convert.ToString(this.client.City), this.marginLeft, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["Country"], this.countries.GetCountry(this.client.Country).CountryName, this.marginLeft, rightSize, top, true);
			// Countries with a province list print the country's own region label and the province
			// name; other countries print the generic label and the free-text region.
			if(this.countries.HaveProvinces(this.client.Country))
			{
				top = this.DrawInfos(g, this.countries.GetCountry(this.client.Country).RegionName + " :", this.provinces.GetProvince(this.client.Province), this.marginLeft, rightSize, top, true);
			}
			else
			{
				top = this.DrawInfos(g, (string)this.dic.Definitions["Region"], this.client.OtherRegion, this.marginLeft, rightSize, top, true);
			}
			top = this.DrawInfos(g, (string)this.dic.Definitions["PostalCode"], DataFormating.ReArrangePostalCode(Convert.ToString(this.client.PostalCode), this.client.Country), this.marginLeft, rightSize, top, true);
			// Bottom of the left column; the comment row goes here however far down the right
			// column reaches.
			rightInfosBottom = top;
			top = leftInfosTop;
			rightSize = this.pageWidth + marginLeft - 5;
			int left = this.marginLeft + (this.pageWidth/2) -25;
			top = this.DrawInfos(g, (string)this.dic.Definitions["HomePhone"], DataFormating.ReArrangeTelephone(Convert.ToString(this.client.HomePhone), ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, this.client.Country), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["WorkPhone"], DataFormating.ReArrangeTelephone(Convert.ToString(this.client.OfficePhone), ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, this.client.Country), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["CellPhone"], DataFormating.ReArrangeTelephone(Convert.ToString(this.client.CellPhone), ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, this.client.Country), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["PagePhone"], DataFormating.ReArrangeTelephone(Convert.ToString(this.client.PagetPhone), ((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode, this.client.Country), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["Reference"], Convert.ToString(this.client.Reference), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["Paid"], (this.client.IsPaid ? (string)this.dic.Definitions["Oui"] : (string)this.dic.Definitions["Non"]), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["OpeningDate"], (this.client.OpeningAccountDate == DateTime.MinValue ? "" : this.client.OpeningAccountDate.ToString("dd MMMM yyyy")), left, rightSize, top, true);
			top = this.DrawInfos(g, (string)this.dic.Definitions["LastVisit"], (this.client.LastVisitDate == DateTime.MinValue ? "" : this.client.LastVisitDate.ToString("dd MMMM yyyy")), left, rightSize, top, true);
			// Only the label is drawn here; the comment text itself goes below in a taller box.
			top = this.DrawInfos(g, (string)this.dic.Definitions["Comment"], "", this.marginLeft, rightSize, rightInfosBottom, false);
			if(this.client.Comment != null)
			{
				SizeF size = g.MeasureString((string)this.dic.Definitions["Comment"], this.headerCellFont);
				StringFormat strFormatComment = new  StringFormat();
				strFormatComment.Trimming = StringTrimming.EllipsisCharacter;
				// The box starts 5 past the label width and is 60 high, so a longer comment is cut
				// off with an ellipsis.
				Rectangle CommentRect = new Rectangle(this.marginLeft + (int)size.Width + 5, rightInfosBottom + 2, this.pageWidth - (int)size.Width - 5, 60);
				g.DrawString(this.client.Comment.CommentString, this.standardFont, this.brush, CommentRect, strFormatComment);
			}
		}
		
		/// <summary>
		/// Méthode approuvée par la méthode DrawGeneralInfos pour écrire une ligne d'informations.
		/// </summary>
		/// <param name="g">Objet graphique.</param>
		/// <param name="title">Titre de la ligne.</param>
		/// <param name="text">Informations de la ligne.</param>
		/// <param name="left">Bord gauche du texte.</param>
		/// <param name="right">Bord droit du texte.</param>
		/// <param name="currentTop">Position texte.</param>
		/// <returns>Le bas du texte courant.</returns>
		private int DrawInfos(Graphics g, string title, string text, int left, int right, int currentTop, bool surligned)
		{
			StringFormat strFormat = new  StringFormat();
			strFormat.Alignment = StringAlignment.Near;
			strFormat.LineAlignment = StringAlignment.Center;
			strFormat.Trimming = StringTrimming.EllipsisCharacter ;
			// The title's measured height sets both the row height and the height of the value
			// box, so a value taller than one bold line is trimmed with an ellipsis.
			SizeF size = g.MeasureString(title, this.headerCellFont);
			int rightStringPostion = left + (int)size.Width + 5;
			int heigth = (int)size.Height;
			Rectangle stringRect = new Rectangle(rightStringPostion, currentTop, right - rightStringPostion, (int)size.Height);
			g.DrawString(title, this.headerCellFont, this.brush, left, currentTop);
			g.DrawString(text, this.standardFont, this.brush, stringRect, strFormat);
			// Each row moves down by the title height plus 10; callers chain rows by passing the
			// returned value back in as currentTop.
			return currentTop + ((int)size.Height + 10);
		}

		/// <summary>
		/// Méthode appelée par chaque page comprennant des informations du client.
		/// </summary>
		/// <param name="g">Objet graphique.</param>
		private bool DrawProfil(Graphics g)
		{
			StringFormat strFormat = new  StringFormat();
			strFormat.LineAlignment = StringAlignment.Center;
			// On page one the profile section sits 450 below the header margin, under the general
			// information; on later pages it sits right under the header.
			Rectangle headerRect = new Rectangle(marginLeft, (currentPage == 1 ? this.marginHeader + 450 : this.marginHeader), pageWidth, 20);
			g.FillRectangle(this.headerBrush, headerRect);
			g.DrawRectangle(this.penStandardBorder, headerRect);
			g.DrawString("   " + (currentPage == 1 ? (string)this.dic.Definitions["ProfilTitle"] : (string)this.dic.Definitions["ProfilTitle2"]), this.headerCellFont, this.brush, headerRect, strFormat);
			this.DrawInfosProfil(g);
			// More pages remain when a later group is still undrawn or the last group drawn
			// stopped part way. With 3 groups, an index of 2 and a completed group give false;
			// with no groups, -1 < -1 is false and the report is one page.
			bool morePages = (this.lastQuestionGroupCode < this.profilGroups.Count - 1 || !this.groupCompleted);
			if(morePages && this.nbPages <= this.currentPage)
			{
				this.nbPages = this.currentPage + 1;
			}
			string strPageNumber = string.Format((string)this.dic.Definitions["PageCount"], this.currentPage, this.nbPages);
			g.DrawString(strPageNumber, this.standardFont, this.brush, this.marginLeft, this.pageHeight - 10);
			// Pagination ends once every question was drawn; the page count estimated on page
			// one is raised when more pages are still needed.
			return morePages;
		}

		/// <summary>
		/// Méthode appelée par chaque page fournissant les informations sur le profil du client.
		/// </summary>
		/// <param name="g">Objet graphique</param>
		private void DrawInfosProfil(Graphics g)
		{
			// Questions start 50 below the section bar, which is itself 450 lower on page one.
			int top = (this.currentPage == 1 ? this.marginHeader + 500 : this.marginHeader + 50);
			int right = 0;
			right = this.pageWidth;
			// Resume example: if the previous page stopped in group 2 after question 4,
			// groupCompleted is false and this page starts at group 2, question 5; otherwise it
			// starts the next group at question 0.
			int groupCountBegin = (this.groupCompleted ? this.lastQuestionGroupCode + 1 : this.lastQuestionGroupCode);
			int questionCodeBegin = (this.groupCompleted ? 0 : this.lastQuestionCode + 1);
			// A group or question is only started while more than 50 units remain above
			// pageHeight; the 20 added after each group is the gap between groups.
			for(int i = groupCountBegin; i < this.profilGroups.Count && 50 < this.pageHeight - top; top += 20, i++)
			{
				ProfilGroup group = (ProfilGroup)this.profilGroups[i];
				top = this.DrawInfos(g, group.Title, "", this.marginLeft, right, top, false);
				this.marginLeft += 20;
				// Reset so that when no question of the group fits, none is recorded as drawn; a
				// group with no questions counts as completed at once.
				lastQuestionCode = questionCodeBegin - 1;
				groupCompleted = (questionCodeBegin < group.Questions.Count ? false : true);
				for(int j = questionCodeBegin; j < group.Questions.Count && 50 < this.pageHeight - top; j++)
				{
					SizeF questionSize = g.MeasureString(((ProfilQuestion)group.Questions[j]).Question, this.headerCellFont);
					StringFormat strFormatQuestion = new  StringFormat();
					strFormatQuestion.Trimming = StringTrimming.EllipsisCharacter ;
					// A question wider than the page gets a box pageWidth - 10 wide, and
					// SizableLabel gives its height once wrapped.
					int pannelSize = (int)questionSize.Width > pageWidth ? pageWidth - 10 : (int)questionSize.Width + 5;
					SizableLabel questionLbl = new SizableLabel(pannelSize, this.headerCellFont);
					questionLbl.Text = ((ProfilQuestion)group.Questions[j]).Question;
					int heigth = questionLbl.Height;
					Rectangle questionRect = new Rectangle(this.marginLeft, top + 2, pannelSize, heigth);
					g.DrawString(((ProfilQuestion)group.Questions[j]).Question, this.headerCellFont, this.brush, questionRect, strFormatQuestion);
					top = questionRect.Bottom + 15;
					// The answer goes under the question through DrawInfos with an empty title, at
					// the indented margin.
					top = this.DrawInfos(g, "", ((ProfilQuestion)group.Questions[j]).Answer, this.marginLeft, right, top, true);
					top += 10;
					lastQuestionCode = j;
					groupCompleted = (j+1 < group.Questions.Count ? false : true);
				}
				// The next group on this page starts at question 0; an unfinished group also ends
				// the page, because both loops test the same space limit.
				questionCodeBegin = (groupCompleted ? 0 : lastQuestionCode + 1);
				// Recorded even for an unfinished group, which is why groupCompleted decides
				// whether the next page repeats it.
				lastQuestionGroupCode = i;
				marginLeft = 25;
			}
		}

		/// <summary>
		/// Méthode approuvée par la méthode pd_PrintPage pour donner la taille total du profil question/réponses du client.
		/// </summary>
		/// <param name="g">Gestion des dessins.</param>
		/// <returns>Taille des ccolonnes profils.</returns>
		private double GetProfilHeight(Graphics g)
		{
			double heightGroup = 0;
			foreach(ProfilGroup group in this.profilGroups)
			{
				// Fixed allowance per group for the title row; the 20 added after the questions
				// matches the gap the drawing loop leaves between groups.
				heightGroup += 28.61;
				foreach(ProfilQuestion question in group.Questions)
				{
					SizeF questionSize = g.MeasureString(question.Question, this.headerCellFont);
					StringFormat strFormatQuestion = new  StringFormat();
					strFormatQuestion.Trimming = StringTrimming.EllipsisCharacter ;
					// Same wrapping width as in DrawInfosProfil, so the estimate follows the
					// height that is actually drawn.
					int pannelSize = (int)questionSize.Width > pageWidth ? pageWidth - 10 : (int)questionSize.Width + 5;
					SizableLabel questionLbl = new SizableLabel(pannelSize, this.headerCellFont);
					questionLbl.Text = question.Question;
					// Adds the wrapped question height plus a fixed 45 for the gaps and the answer
					// row.
					heightGroup += questionLbl.Height + 45;
				}
				heightGroup += 20;
			}
			return heightGroup;
		}

		/// <summary>
		/// Ajouter les informations du profil du client.
		/// </summary>
		/// <param name="group">Elément récupéré dans la base.</param>
		public void AddProfilGroup(ProfilGroup group)
		{
			// Groups must be added before Print and are drawn in the order added.
			this.profilGroups.Add(group);
		}

		/// <summary>
		/// La méthode appelée par le bouton imprimer et commun à tous les objets PrintPageEventArgs
		/// qui permet de dessiner chaque page en fonction de ses spécificité.
		/// </summary>
		/// <param name="sender">Objet appelant.</param>
		/// <param name="ev">Le graphique qui gère les couleurs, le pinceau, la police et la page.</param>
		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			// The usable size is recomputed on every page as the page bounds less 75.
			this.pageWidth = ev.PageBounds.Width - 75;
			this.pageHeight = ev.PageBounds.Height - 75;
			this.DrawHeader(ev.Graphics);

			if(currentPage == 1)
			{
				this.DrawGeneralInfos(ev.Graphics);
				// The estimate needs a Graphics for measuring, so it is made on page one rather
				// than when groups are added.
				this.profilHeight = this.GetProfilHeight(ev.Graphics);
				// Example: with a pageHeight of 1025 and a profile estimate of 1200, (80 + 450 +
				// 1200) / 1025 is about 1.69, which rounds up to 2 pages.
				this.nbPages = (int)Math.Ceiling((this.marginHeader + 450 + this.profilHeight) / this.pageHeight);
			}
			if(this.DrawProfil(ev.Graphics))
			{
				this.currentPage++;
				ev.HasMorePages = true;
			}
			else
			{
				// Reset so that a later call to Print on the same document starts again from page
				// one and group 0.
				this.currentPage = 1;
				this.lastQuestionCode = -1;
				this.lastQuestionGroupCode = -1;
				this.groupCompleted = true;
			}
		}
	}
}
