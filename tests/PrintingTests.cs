using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.Win.Utils.PinkieControls;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Les impressions : fiche client, listes (rendez-vous, clients, spécialistes) et résultats des
	/// deux recherches, dessinés page à page par le PrintDocument que reçoit PrintingForm.
	/// </summary>
	public class PrintingTests : ProgramTest
	{
		private static readonly EventArgs None = EventArgs.Empty;

		/// <summary>
		/// Dernier document reçu par PrintingForm, et ses pages.
		/// </summary>
		private PrintDocument document;
		private List<Bitmap> pages;

		public PrintingTests()
		{
			OnDialog = form =>
			{
				document = Field<PrintDocument>(form, "pd");
				pages = Render(document);
				form.Close();
			};
		}

		/// <summary>
		/// Dessine le document comme l'impression : OnPrintPage (son gestionnaire PrintPage) sur une
		/// image par page, tant qu'il demande une page de plus.
		/// </summary>
		private static List<Bitmap> Render(PrintDocument document)
		{
			List<Bitmap> rendered = new List<Bitmap>();
			Rectangle bounds = document.DefaultPageSettings.Landscape ? new Rectangle(0, 0, 1100, 850) : new Rectangle(0, 0, 850, 1100);
			PrintPageEventArgs e;
			do
			{
				Bitmap page = new Bitmap(bounds.Width, bounds.Height);
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(System.Drawing.Color.White);
					e = new PrintPageEventArgs(g, Rectangle.Inflate(bounds, -100, -100), bounds, document.DefaultPageSettings);
					Call(document, "OnPrintPage", e);
				}
				rendered.Add(page);
			} while (e.HasMorePages && rendered.Count < 10);
			Assert.False(e.HasMorePages);
			return rendered;
		}

		private static int[] Pixels(Bitmap page)
		{
			BitmapData data = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			int[] pixels = new int[page.Width * page.Height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			page.UnlockBits(data);
			return pixels;
		}

		/// <summary>
		/// Traits horizontaux du tableau d'une liste : ils coupent la première cellule en x = 27, avant
		/// son texte ; un tableau de n lignes en a n + 2 (bord haut, sous l'en-tête et sous chaque ligne).
		/// </summary>
		private static int TableLines(Bitmap page)
		{
			int[] pixels = Pixels(page);
			int lines = 0;
			for (int y = 100; y < page.Height; y++)
				if ((pixels[y * page.Width + 27] & 0xFF) < 128 && (pixels[(y - 1) * page.Width + 27] & 0xFF) >= 128)
					lines++;
			return lines;
		}

		/// <summary>
		/// Première et dernière hauteur où deux pages diffèrent.
		/// </summary>
		private static int[] ChangedRows(Bitmap before, Bitmap after)
		{
			int[] a = Pixels(before), b = Pixels(after);
			int first = -1, last = -1;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
				{
					if (first < 0)
						first = i / before.Width;
					last = i / before.Width;
				}
			return new int[] { first, last };
		}

		[Fact]
		public void ClientFilePrintsTheClientAndHisAnswers()
		{
			QuestionGroupManager.AddQuestionGroup(1, "Antécédents");
			for (int i = 1; i <= 14; i++)
			{
				QuestionManager.AddQuestion(i, 1, "Q" + i, "Question " + i + " ?", "Texte", 0, "", i, false);
				if (i != 2)
					ResponseManager.AddResponse(1, i, "Réponse " + i);
			}
			ClientForm form = new ClientForm(true);
			form.ActiveClient = ClientManager.GetClient2(1);
			Call(form, "cmdPrint_Click", form, None);

			// Les 14 questions passent sur une deuxième page.
			Assert.Equal(2, pages.Count);
			ClientReport report = (ClientReport)Field<PrintPageEventHandler>(document, "PrintPage").Target;
			ProfilGroup group = (ProfilGroup)Assert.Single(Field<ArrayList>(report, "profilGroups"));
			Assert.Equal("Antécédents", group.Title);
			Assert.Equal("Réponse 1", ((ProfilQuestion)group.Questions[0]).Answer);
			Assert.Equal("Aucune réponse", ((ProfilQuestion)group.Questions[1]).Answer);
		}

		[Fact]
		public void ClientFileDrawsEachNameOnTheLineOfItsLabel()
		{
			Client client = ClientManager.GetClient2(1);
			ClientReport report = new ClientReport(client);
			Hashtable texts = Field<TextDictionary>(report, "dic").Definitions;
			foreach (string label in new string[] { "FName", "LName" })
			{
				Bitmap before = Render(report.PrintDocument)[0];
				texts[label] = "Autre libellé :";
				Bitmap relabelled = Render(report.PrintDocument)[0];
				if (label == "FName")
					client.FirstName = "Marie-Hélène";
				else
					client.LastName = "Saint-Laurent";
				int[] labelRows = ChangedRows(before, relabelled), valueRows = ChangedRows(relabelled, Render(report.PrintDocument)[0]);
				Assert.True(labelRows[0] <= valueRows[1] && valueRows[0] <= labelRows[1], label);
			}
		}

		[Fact]
		public void ListsPrintTheirRowsFromTheDatabase()
		{
			IndexForm index = new IndexForm();
			Field<SingleMonthCalendar>(index, "singleMonthCalendar").ShowAndSelectDate(Monday.AddDays(3));
			// Clients : 3 ; spécialistes : 2 ; rendez-vous du jeudi : 1.
			string[] lists = { "ClientList", "SpecialistsList", "AppointmentList" };
			int[] rows = { 3, 2, 1 };
			for (int i = 0; i < lists.Length; i++)
			{
				pages = null;
				Call(index, "OpenForm", lists[i]);
				Assert.Equal(rows[i] + 2, TableLines(Assert.Single(pages)));
			}
		}

		[Fact]
		public void SearchResultsPrintTheirRows()
		{
			SearchClientForm clients = new SearchClientForm();
			clients.OnSearch();
			Call(clients, "cmdPrint_Click", clients, None);
			Assert.Equal(3 + 2, TableLines(Assert.Single(pages)));

			SearchAppointmentForm appointments = new SearchAppointmentForm(false);
			appointments.OnSearch();
			Call(appointments, "cmdPrint_Click", appointments, None);
			Assert.Equal(4 + 2, TableLines(Assert.Single(pages)));
		}

		[Fact]
		public void DemoPreviewOpensButCannotPrint()
		{
			Printing printing = new Printing(ClientManager.GetAllClients(), "Clients", true, PrintFontSize.Normal);
			PrintingForm form = new PrintingForm(printing.PrintDocument);
			bool previewPrints = true;
			OnDialog = preview =>
			{
				foreach (Control control in preview.Controls)
					if (control is ToolBar)
						previewPrints = ((ToolBar)control).Buttons[0].Enabled;
				preview.Close();
			};
			Call(form, "ultraButtonPreview_Click", form, None);

			// La file d'impression existe : pas de boîte « aucune imprimante ».
			Assert.Empty(Messages);
			Assert.False(previewPrints);
			Assert.False(Field<ButtonXP>(form, "ultraButtonPrint").Enabled);
		}
	}
}
