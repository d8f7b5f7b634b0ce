/*
 * Checks the static validation and formatting helpers directly, with no form or stored data
 * involved: phone numbers, postal codes, dates against today, name capitalisation and the common
 * factor used for agenda rows.
 */
using System;
using Jalterio.Meltetec.BusinessRules;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Règles métier sur lesquelles reposent les fiches client et les rendez-vous : téléphones,
	/// codes postaux, dates, noms et lignes de l'agenda.
	/// </summary>
	public class DataRulesTests
	{
		[Fact]
		public void PhoneNumbersAreValidatedAndFormatted()
		{
			Assert.True(DataValidation.ValidatePhoneNumber("514-555-1234"));
			Assert.False(DataValidation.ValidatePhoneNumber("51a-555-1234"));
			// The area code "418" is put in front, the dash and space are dropped, and the
			// extension stays after "#".
			Assert.Equal("4185550156#200", DataFormating.TransformTelephone("555-0156 #200", "418", "CA"));
		}

		[Fact]
		public void PostalCodesAreValidatedAndFormatted()
		{
			Assert.True(DataValidation.ValidatePostalCode("H2X 1Y4"));
			Assert.False(DataValidation.ValidatePostalCode("123 ABC"));
			Assert.Equal("H2X 1Y4", DataFormating.ReArrangePostalCode("h2x1y4", "CA"));
		}

		[Fact]
		public void DatesAreCheckedAgainstToday()
		{
			Assert.True(DataValidation.ValidateDate("2020-02-29"));
			// 2020 is a leap year and 2021 is not, so only the first 29 February exists.
			Assert.False(DataValidation.ValidateDate("2021-02-29"));
			Assert.True(DataValidation.ValidateDateBeforeToday(DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")));
			Assert.False(DataValidation.ValidateDateAfterEqualToday(DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")));
		}

		[Fact]
		public void NamesAreCapitalised()
		{
			Assert.Equal("Jean-Pierre", DataFormating.TransformMajName("jean-pierre"));
			// A word that starts with a digit, "2e", is left as typed.
			Assert.Equal("Roy 2e", DataFormating.TransformMajName("roy 2e"));
		}

		[Fact]
		public void AgendaRowsFollowTheGreatestCommonFactorOfTheIntervals()
		{
			// Intervals of 10 and 15 minutes share 5, the largest step that lands on both.
			Assert.Equal(5, PGFC.GetPGFC(new[] { 10, 15 }));
		}
	}
}
