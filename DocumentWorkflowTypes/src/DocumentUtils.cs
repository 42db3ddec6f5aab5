/*
 * Classifies integer document type codes into families and feature flags. It recomputes amounts
 * and totals for commercial documents, accrual notes and analytical descriptions, and builds the
 * lists of analytical-description positions a document offers. It also compares an XL document and
 * its description against a workflow copy, and flattens workflow control values into name/value
 * rows. The classification predicates build on each other: IsCommercialDocument combines the
 * sales, purchasing and order checks, and the position, work-mode and comparison methods branch on
 * them. The Calculate methods change the object they receive and return that same object,
 * returning null for null input. The comparison methods take the XL side first and the workflow
 * side second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DocumentWorkflow.Types	
{
	public static class DocumentUtils
	{
		/// <summary>
		/// Used as the single default position name and as the "dokument_" prefix of the header
		/// positions in GetAnalyticalDescriptionPositions.
		/// </summary>
		public const string DocumentStr = "dokument";
		/// <summary>
		/// Suffix of VAT cost position names, for example "dokument_VAT_Koszt" or
		/// "2/ABC_VAT_Koszt"; those positions are the ones marked IsVat.
		/// </summary>
		public const string VatCostStr = "VAT_Koszt";

		/// <summary>
		/// Rounds midpoints away from zero, so 2.345 gives 2.35 and -2.345 gives -2.35, where
		/// decimal.Round's default to-even mode would give 2.34. Every amount helper below rounds
		/// through this method.
		/// </summary>
		public static decimal RoundTo(this decimal number, int digits)
		{
			return decimal.Round(number, digits, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Maps 20331 to 2033 and 15211 to 1521 and returns every other code unchanged. Unlike
		/// ChangeDocumentGIDTyp, this leaves 2038, 14891, 15261, 1526 and 1530 as they are.
		/// </summary>
		public static int ChangeDocumentType(int documentType)
		{
			if (documentType == 20331)
			{				
				return 2033;
			}
			if (documentType == 15211) 
			{
				return 1521;
			}
			return documentType;
		}


		/// <summary>
		/// A wider mapping than ChangeDocumentType: 20331 and 2038 become 2033; 14891, 15211, 15261
		/// and 1526 become 1521; 1530 becomes 1529. Any other code passes through, for example 2037
		/// stays 2037.
		/// </summary>
		public static int ChangeDocumentGIDTyp(int documentType)
		{
			if (documentType == 20331 || documentType == 2038)
			{
				return 2033;
			}

			if (documentType == 14891 || documentType == 15211 || documentType == 15261 || documentType == 1526)
			{
				return 1521;
			}

			if (documentType == 1530)
			{
				return 1529;
			}

			return documentType;
		}



		/// <summary>
		/// True for the union of the sales, purchasing and order families. The accrual-note type
		/// 4144 and the clip type 14891 are in none of them, so they return false.
		/// </summary>
		public static bool IsCommercialDocument(int documentType)
		{
			return IsSalesDocument(documentType) || IsPurchasingDocument(documentType) || IsOrderDocument(documentType);
		}

		public static bool IsSalesDocument(int documentType)
		{
			// Besides 2033 and 2037, the check also accepts 2038 through IsBrararenSalesDocument.
			if (documentType == 2033 || documentType == 2037 || IsBrararenSalesDocument(documentType))
			{
				return true;
			}

			return false;
		}

		public static bool IsBrararenSalesDocument(int documentType)
		{
			if (documentType == 2038)
			{
				return true;
			}

			return false;
		}


		public static bool IsPurchasingDocument(int documentType)
		{
			// Also accepts 1526, 1530 and 15261 through IsBrararenPurchasingDocument, and 1489. It
			// does not accept 14891, which only IsErpXlClip matches.
			if (documentType == 1521 || documentType == 1529 || IsBrararenPurchasingDocument(documentType) || documentType == 1489)
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Matches 9601, 9602 and 9603. IsPurchasingOrderDocument matches only 9602, a subset of
		/// this family.
		/// </summary>
		public static bool IsOrderDocument(int documentType)
		{
			if (documentType == 9601 || documentType == 9602 || documentType == 9603)
			{
				return true;
			}

			return false;
		}

		public static bool IsPurchasingOrderDocument(int documentType)
		{
			if (documentType == 9602)
			{
				return true;
			}

			return false;
		}


		public static bool IsBrararenPurchasingDocument(int documentType)
		{
			if (documentType == 1526 || documentType == 1530 || documentType == 15261)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Covers 2038, 1526, 1530, 15261 and the clip type 14891. The result decides whether
		/// product names or codes are shown (GetProductName), and it feeds the isBrararen flag of
		/// the comparisons.
		/// </summary>
		public static bool IsBrararenDocument(int documentType)
		{
			return IsBrararenSalesDocument(documentType) || IsBrararenPurchasingDocument(documentType) || IsErpXlClip(documentType);
		}

		public static bool IsAccuralNote(int documentType)
		{
			if (documentType == 4144)
			{
				return true;
			}

			return false;
		}

		public static bool IsCorrectionDocument(int documentType)
		{
			// The set is rebuilt on every call. It contains 1529 and 1530, which are also
			// purchasing types, and 1530 is the only member of IsBrararenCorrectionDocument's set.
			var docs = new HashSet<int> { 1497, 1498, 1529, 1624, 1625, 2009, 2041, 2042, 2045, 3352, 1530 };
			return docs.Contains(documentType);
		}

		public static bool IsBrararenCorrectionDocument(int documentType)
		{
			var docs = new HashSet<int> { 1530 };
			return docs.Contains(documentType);
		}

		public static bool IsErpXlClip(int documentType)
		{
			if (documentType == 14891)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// With isChild set, 1489 is also accepted; without it, 1489 returns false because it is
		/// not in the list. CalculateErpXlDocumentVisibileProperties calls this without isChild.
		/// </summary>
		public static bool SupportForeignCurrency(int documentType, bool isChild = false)
		{
			if (isChild && documentType == 1489)
			{
				return true;
			}

			var docs = new HashSet<int> { 2037, 2005, 2033, 2038, 1521, 1526, 15261, 3377, 3344, 9601, 9602 };
			return docs.Contains(documentType);
		}

		/// <summary>
		/// Inverted set test: every type except 9603 supports a customer. SupportPayer,
		/// SupportPriceType, SupportPriceTypeChange, SupportVatRegister and SupportSeries follow
		/// the same pattern, so the types listed there are the ones excluded.
		/// </summary>
		public static bool SupportCustomer(int documentType)
		{
			var docs = new HashSet<int> { 9603 };
			return !docs.Contains(documentType);
		}

		public static bool SupportPayer(int documentType)
		{
			var docs = new HashSet<int> { 1617, 1616, 1490, 3377, 2001, 2005, 9603, 1489 };
			return !docs.Contains(documentType);
		}

		public static bool SupportPriceType(int documentType)
		{
			var docs = new HashSet<int> { 1490, 1616, 1617, 3344, 3376, 3377, 15261, 9603 };
			return !docs.Contains(documentType);
		}

		public static bool SupportPriceTypeChange(int documentType)
		{
			var docs = new HashSet<int> { 1490, 1529, 1530, 1616, 1617, 2034, 3344, 3376, 3377 };
			return !docs.Contains(documentType);
		}

		public static bool SupportVatRegister(int documentType)
		{
			var docs = new HashSet<int> { 2034, 1489, 1490, 1616, 1617, 2001, 2005, 3344, 3377, 4144, 4145, 9601, 9602, 9603, 1489 };
			return !docs.Contains(documentType);
		}

        /// <summary>
        /// Positive set test, unlike the inverted ones above: only the three order types 9601 to
        /// 9603 support a warehouse.
        /// </summary>
        public static bool SupportWarehouse(int documentType)
		{
			var docs = new HashSet<int> { 9601, 9602, 9603 };
			return docs.Contains(documentType);
		}

		public static bool SupportPayerAddress(int documentType)
		{
			var docs = new HashSet<int> { 1521, 1526, 15261, 14891 };
			return docs.Contains(documentType);
		}

		/// <summary>
		/// Strict comparison: 201899 and below return true, 201900 and above return false.
		/// </summary>
		public static bool SupportPayerAddressInErpVersion(int version)
		{
			return version < 201900;
		}

		public static bool SupportSourceWarehouse(int documentType)
        {
			var docs = new HashSet<int> { 9603 };
			return docs.Contains(documentType);
		}

		public static bool SupportSeries(int documentType)
		{
			var docs = new HashSet<int> { 4144, 4145 };
			return !docs.Contains(documentType);
		}

		/// <summary>
		/// Element work mode covers purchasing, accrual-note and order types, except 1529, 1489 and
		/// the purchasing types checked by IsBrararenPurchasingDocument.
		/// </summary>
		public static bool SupportElementWorkMode(int type)
		{
			// Worked cases: 1521 is purchasing and not excluded, so it returns true; 1526 passes
			// the first test but returns false because it is a Brararen purchasing type; 4144 and
			// 9602 return true; 2033 and 1489 return false.
			var docs = new HashSet<int> { 1529, 1489 };
			if (!docs.Contains(type) && (IsPurchasingDocument(type) || IsAccuralNote(type) || IsOrderDocument(type)))
			{
				return !IsBrararenPurchasingDocument(type);
			}
			return false;
		}

		/// <summary>
		/// True for every type except the clip type 14891; SupportMapping applies the same rule.
		/// </summary>
		public static bool SupportHeaderWorkMode(int type)
		{
			return !IsErpXlClip(type);
		}

		public static bool SupportVatCost(int type)
		{
			// Every listed type is either purchasing or the clip type.
			// GetAnalyticalDescriptionPositions relies on this, because its VAT cost position is
			// only added for these types.
			var xlDocs = new[] { 1521, 1526, 1529, 1530, 15261, 14891 };
			return xlDocs.Contains(type);
		}

		public static bool SupportConfirmsTerms(int documentType)
		{
			var docs = new HashSet<int> {1089, 1232, 1489, 14891, 1490, 1520, 1521, 1526, 15261, 1602, 1603, 1604, 1616, 1617, 
										       1968, 2000, 2001, 2002, 2003, 2004, 2005, 2033, 2034, 2036, 2037, 2038, 2039, 
											   3344, 4144, 4145, 3376, 3377, 2041, 1529, 1530};
			return docs.Contains(documentType);
		}

		public static bool SupportMapping(int documentType)
		{
			return !IsErpXlClip(documentType);
		}

		 /// <summary>
		 /// taxRate is a fraction, not a percentage. For example, net 100 with rate 0.23 gives (1 +
		 /// 0.23) × 100 = 123.00. The result is rounded to 2 digits, away from zero on midpoints.
		 /// </summary>
		 public static decimal CalculateErpXLUniversalDocumentTotalGrossAmount(decimal totalNetAmount, decimal taxRate)
		{
			return ((Decimal.One + taxRate) * totalNetAmount).RoundTo(2);
		}

		public static decimal CalculateErpXLUniversalDocumentTotalNetAmount(decimal totalGrossAmount, decimal taxRate)
		{
			// The inverse of the gross formula. Gross 123 at rate 0.23 gives 100.00, and gross 10
			// gives 8.1300813… rounded to 8.13. A rate of -1 makes the divisor zero, and decimal
			// division then throws.
			return (totalGrossAmount / (Decimal.One + taxRate)).RoundTo(2);
		}

		/// <summary>
		/// For example, 3 × 1.335 = 4.005 rounds to 4.01 at the default precision.
		/// CalculateErpXLCommercialDocument passes 10 so the item stays nearly unrounded until the
		/// price-type rounding step.
		/// </summary>
		public static decimal CalculateErpXLCommercialDocumentItemNetAmount(decimal quantity, decimal price, int precision = 2)
		{
			return (quantity * price).RoundTo(precision);
		}

		public static decimal CalculateErpXLCommercialDocumentItemGrossAmount(decimal netAmount, Decimal? taxRate, int precision = 2)
		{
			// A missing rate yields a gross of zero, not the net amount; callers that subtract net
			// from gross then see that zero.
			if (!taxRate.HasValue)
			{
				return Decimal.Zero;
			}

			return ((Decimal.One + taxRate.Value) * netAmount).RoundTo(precision);
		}

		public static decimal CalculateErpXLCommercialDocumentItemAmountFromGrossAmount(decimal gross, Decimal? taxRate, int precision = 2)
		{
			// As in the gross helper, a missing rate yields zero instead of passing the gross
			// amount through.
			if (!taxRate.HasValue)
			{
				return Decimal.Zero;
			}

			return (gross / (Decimal.One + taxRate.Value)).RoundTo(precision);
		}

		public static ErpXLCommercialDocumentValues CalculateErpXLCommercialDocument(ErpXLCommercialDocumentValues erpXLCommercialDocumentValues)
		{
			if (erpXLCommercialDocumentValues == null)
			{
				return null;
			}

			// The totals are reset first, so a document without items ends with both totals at
			// zero.
			erpXLCommercialDocumentValues.TotalNetAmount = Decimal.Zero;
			erpXLCommercialDocumentValues.TotalGrossAmount = Decimal.Zero;

			if (erpXLCommercialDocumentValues.Items != null)
			{
				foreach (var item in erpXLCommercialDocumentValues.Items)
				{
                    // A nonzero correction amount replaces quantity × price as the item's net
                    // amount.
                    if (item.CorrectionDocumentAmount != Decimal.Zero)
                    {
                        item.NetAmount = item.CorrectionDocumentAmount;
                    }
                    else
                    {                  
                      item.NetAmount = CalculateErpXLCommercialDocumentItemNetAmount(item.Quantity, item.Price, 10);
                    }

                    // Gross is always rebuilt from the current net here. The block below may then
                    // recompute one side from the other.
                    item.GrossAmount = CalculateErpXLCommercialDocumentItemGrossAmount(item.NetAmount, item.TaxRate, 10);

					// Runs when discounts are not calculated from the price, and for type 1530 in
					// every case. The side that matches the price type is rounded to 2 digits, and
					// the other side is derived from it at 10 digits. Example in net mode: qty 3,
					// price 3.3333, rate 0.23 gives net 9.9999, rounded to 10.00, so gross is
					// 12.3000000000 instead of 12.29987700.
					if (erpXLCommercialDocumentValues.DiscountsCalculatedFromPrice == false || erpXLCommercialDocumentValues.DocumentType == 1530)
					{
						if (erpXLCommercialDocumentValues.PriceType == PriceType.Gross)
						{
                            item.GrossAmount = item.GrossAmount.RoundTo(2);
							item.NetAmount = CalculateErpXLCommercialDocumentItemAmountFromGrossAmount(item.GrossAmount, item.TaxRate, 10);
						}
						else
						{
						    item.NetAmount = item.NetAmount.RoundTo(2);
							item.GrossAmount = CalculateErpXLCommercialDocumentItemGrossAmount(item.NetAmount, item.TaxRate, 10);
						}
					}

					// Tax is the difference of the possibly unrounded item amounts, so it can
					// carry up to 10 decimal places.
					item.TaxAmount = item.GrossAmount - item.NetAmount;
                }
			}


            if (erpXLCommercialDocumentValues.Items != null)
            {
                // Item taxes are summed first and rounded once. This avoids the drift of rounding
                // each item's tax, for example three taxes of 0.333 give 1.00 instead of 0.99.
                var totalTax = erpXLCommercialDocumentValues.Items.Select(i => i.TaxAmount).Sum().RoundTo(2);

                // The total matching the price type is the sum of item amounts each rounded to 2
                // digits. The other total is derived by adding or subtracting totalTax, so
                // TotalGrossAmount − TotalNetAmount always equals the rounded tax sum.
                if (erpXLCommercialDocumentValues.PriceType == PriceType.Gross)
                {
                    erpXLCommercialDocumentValues.TotalGrossAmount = erpXLCommercialDocumentValues.Items.Select(i => i.GrossAmount.RoundTo(2)).Sum();
                    erpXLCommercialDocumentValues.TotalNetAmount = erpXLCommercialDocumentValues.TotalGrossAmount - totalTax;
                }
                else
                {
                    erpXLCommercialDocumentValues.TotalNetAmount = erpXLCommercialDocumentValues.Items.Select(i => i.NetAmount.RoundTo(2)).Sum();
                    erpXLCommercialDocumentValues.TotalGrossAmount = erpXLCommercialDocumentValues.TotalNetAmount + totalTax;
                }
            }



			return erpXLCommercialDocumentValues;
		}

	

        /// <summary>
        /// Plain sums of item Income and Expenditure with no rounding; without items both totals
        /// stay zero.
        /// </summary>
        public static ErpXLAccrualNoteValues CalculateErpXLAccrualNote(ErpXLAccrualNoteValues erpXLAccrualNoteValues)
		{
			if (erpXLAccrualNoteValues == null)
			{
				return null;
			}

			erpXLAccrualNoteValues.TotalIncome = Decimal.Zero;
			erpXLAccrualNoteValues.TotalExpenditure = Decimal.Zero;

			if (erpXLAccrualNoteValues.Items != null)
			{
				erpXLAccrualNoteValues.TotalIncome = erpXLAccrualNoteValues.Items.Sum(i => i.Income);
				erpXLAccrualNoteValues.TotalExpenditure = erpXLAccrualNoteValues.Items.Sum(i => i.Expenditure);
			}

			return erpXLAccrualNoteValues;
		}

		/// <summary>
		/// Each item's base is chosen in this order: VatAmount if IsVatElement, else
		/// DocumentElementNetAmount if IsElement, else the description's TotalAmount. Percent mode
		/// turns Percent into Amount; otherwise Amount is turned into Percent.
		/// </summary>
		public static UniversalAnalyticalDescriptionValues CalculateUniversalAnalyticalDescription(UniversalAnalyticalDescriptionValues analyticalDescriptionValues)
		{
			if (analyticalDescriptionValues == null)
			{
				return null;
			}

			decimal linesAmt = default(decimal);
			decimal eLinesAmt = default(decimal);
			decimal linesVatAmt = default(decimal);
			decimal eLinesVatAmt = default(decimal);

			if (analyticalDescriptionValues.Items != null)
			{				
				// Items is enumerated once into a list. The loop and the four sums below run over
				// that list, and it is stored back in Items.
				var items = analyticalDescriptionValues.Items.ToList();
				for (int i = 0; i < items.Count; i++)
				{
					var amt = items[i].IsVatElement ? items[i].VatAmount : items[i].IsElement ? items[i].DocumentElementNetAmount : analyticalDescriptionValues.TotalAmount;

					if (analyticalDescriptionValues.PercentMode)
					{
						// Percent is a percentage. A base of 200 with Percent 15 gives Amount 200
						// × 0.15 = 30.
						items[i].Amount = amt * (items[i].Percent / 100); 
					}
					else
					{
						// A zero base leaves the item's Percent unchanged. The single-item helper
						// CalculateUniversalAnalyticalDescriptionItemPercent returns 0 in that
						// case instead.
						if (amt != 0)
						{
							items[i].Percent = items[i].Amount / amt * 100;
						}	
					}
				}

				// Items fall into four buckets by the IsElement and IsVatElement flags. Each sum
				// feeds exactly one Lines field below.
				linesAmt = items.Where(item => !item.IsElement && !item.IsVatElement).Sum(item => item.Amount);
				eLinesAmt = items.Where(item => item.IsElement && !item.IsVatElement).Sum(item => item.Amount);
				linesVatAmt = items.Where(item => !item.IsElement && item.IsVatElement).Sum( item => item.Amount );
				eLinesVatAmt = items.Where(item => item.IsElement && item.IsVatElement).Sum( item => item.Amount );
				analyticalDescriptionValues.Items = items;
			}

			analyticalDescriptionValues.LinesAmount = linesAmt;
			analyticalDescriptionValues.ElementLinesAmount = eLinesAmt;
			analyticalDescriptionValues.LinesVatAmount = linesVatAmt;
			analyticalDescriptionValues.ElementLinesVatAmount = eLinesVatAmt;

			analyticalDescriptionValues.RemainingAmount = analyticalDescriptionValues.TotalAmount - linesAmt;
			analyticalDescriptionValues.ElementRemainingAmount = analyticalDescriptionValues.TotalAmount - eLinesAmt;
			analyticalDescriptionValues.RemainingVatAmount = analyticalDescriptionValues.TotalVatAmount - linesVatAmt;
			analyticalDescriptionValues.ElementRemainingVatAmount = analyticalDescriptionValues.TotalVatAmount - eLinesVatAmt;

			return analyticalDescriptionValues;
		}

		/// <summary>
		/// Wyliczenie kwoty pozycji na podstawie procenta, w stosunku do całości.
		/// </summary>
		public static decimal CalculateUniversalAnalyticalDescriptionItemAmount(decimal percent, bool isVatElement, decimal vatAmount, bool isElement, decimal documentElementNetAmount, decimal totalAmount)
		{
			// Uses the same base order as the loop in CalculateUniversalAnalyticalDescription,
			// with VAT first, then element, then total. For example, percent 25 of vatAmount 40
			// gives 10.
			var total = isVatElement ? vatAmount : isElement ? documentElementNetAmount : totalAmount;

			return total * (percent/100);
		}		

		/// <summary>
		/// Wyliczenie procenta (udziału) pozycji analitycznej w stosunku do całości.
		/// </summary>
		public static decimal CalculateUniversalAnalyticalDescriptionItemPercent(decimal itemAmount, bool isVatElement, decimal vatAmount, bool isElement, decimal documentElementNetAmount, decimal totalAmount)
		{
			// Returns 0 for a zero base instead of dividing. For example, 30 of a base of 120
			// gives 25.
			var total = isVatElement ? vatAmount : isElement ? documentElementNetAmount : totalAmount;

			if (total == Decimal.Zero)
			{
				return Decimal.Zero;
			}

			return itemAmount / total * 100;
		}

		/// <summary>
		/// Works like CalculateUniversalAnalyticalDescription, but keeps separate income and
		/// expenditure bases and sums. Element items use their own document-element income or
		/// expenditure, and all other items use the document totals.
		/// </summary>
		public static AccrualNoteAnalyticalDescriptionValues CalculateAccrualNoteAnalyticalDescription(AccrualNoteAnalyticalDescriptionValues analyticalDescriptionValues)
		{
			if (analyticalDescriptionValues == null)
			{
				return null;
			}

			decimal linesIncome = default(decimal);
			decimal eLinesIncome = default(decimal);
			decimal linesExpenditure = default(decimal);
			decimal eLinesExpenditure = default(decimal);

			if (analyticalDescriptionValues.Items != null)
			{				
				var items = analyticalDescriptionValues.Items.ToList();
				for (int i = 0; i < items.Count; i++)
				{
					var income = items[i].IsElement ? items[i].DocumentElementIncome : analyticalDescriptionValues.TotalIncome;
					var expenditure = items[i].IsElement ? items[i].DocumentElementExpenditure : analyticalDescriptionValues.TotalExpenditure;

					if (analyticalDescriptionValues.PercentMode)
					{
						// In percent mode, every PositionType other than Income uses the
						// expenditure base. For example, an Income item with Percent 10 and an
						// income base of 500 gets Amount 50.
						items[i].Amount = (items[i].PositionType == AccrualNotePositionType.Income ? income : expenditure) * (items[i].Percent / 100); 
					}
					else if (items[i].PositionType == AccrualNotePositionType.Income)
					{
						// Outside percent mode, only Income and Expenditure items get a Percent
						// recalculated, and a zero base leaves it unchanged.
						if (income != 0)
						{
							items[i].Percent = items[i].Amount / income * 100;
						}						
					}
					else if (items[i].PositionType == AccrualNotePositionType.Expenditure)
					{
						if (expenditure != 0)
						{
							items[i].Percent = items[i].Amount / expenditure * 100;
						}
					}
				}

				// Only Income and Expenditure items are counted. Each remaining value below is the
				// matching document total minus the sum of its lines.
				linesIncome = items.Where(item => item.PositionType == AccrualNotePositionType.Income && !item.IsElement).Sum(item => item.Amount);
				eLinesIncome = items.Where(item => item.PositionType == AccrualNotePositionType.Income && item.IsElement).Sum(item => item.Amount);
				linesExpenditure = items.Where(item => item.PositionType == AccrualNotePositionType.Expenditure && !item.IsElement).Sum( item => item.Amount );
				eLinesExpenditure = items.Where(item => item.PositionType == AccrualNotePositionType.Expenditure && item.IsElement).Sum( item => item.Amount );
				analyticalDescriptionValues.Items = items;
			}

			analyticalDescriptionValues.LinesIncome = linesIncome;
			analyticalDescriptionValues.ElementLinesIncome = eLinesIncome;
			analyticalDescriptionValues.RemainingIncome = analyticalDescriptionValues.TotalIncome - linesIncome;
			analyticalDescriptionValues.ElementRemainingIncome = analyticalDescriptionValues.TotalIncome - eLinesIncome;

			analyticalDescriptionValues.LinesExpenditure = linesExpenditure;
			analyticalDescriptionValues.ElementLinesExpenditure = eLinesExpenditure;
			analyticalDescriptionValues.RemainingExpenditure = analyticalDescriptionValues.TotalExpenditure - linesExpenditure;
			analyticalDescriptionValues.ElementRemainingExpenditure = analyticalDescriptionValues.TotalExpenditure - eLinesExpenditure;

			return analyticalDescriptionValues;
		}

		/// <summary>
		/// Builds "id/name", for example (3, "ABC") gives "3/ABC". The comparison summary uses the
		/// same format, so element names match the position names built below.
		/// </summary>
		public static string GetADElementPositionName(int id, string name)
		{
			return $"{id}/{name}";
		}

		/// <summary>
		/// Three-part form "id/documentName/name", for example (1, "N1", "dokument_Towar") gives
		/// "1/N1/dokument_Towar". The clip branch uses it with the child document's number.
		/// </summary>
		public static string GetADElementPositionName(int id, string documentName, string name)
		{
			return $"{id}/{documentName}/{name}";
		}

		/// <summary>
		/// A Brararen document type or a Brararen product shows the product Name; every other
		/// combination shows the Code. An empty Name falls back to the Code only for Brararen
		/// products, so a Brararen document with another product can return an empty name.
		/// </summary>
		private static string GetProductName(ProductSummary product, int documentTypeId) {
			var productName = (IsBrararenDocument(documentTypeId) || product.IsBrararenProduct()) ? product.Name : product.Code; 
			if (product.IsBrararenProduct() && string.IsNullOrEmpty(productName))
			{
				return product.Code;
			}
			return productName;
		}

		public static List<AnalyticalDescriptionItemPosition> GetAnalyticalDescriptionPositions(ErpXLDocument document, ErpXLDocument childDocument, bool elementMode)
		{
			// vatDeduction is true when the document's VatDeduction is No. It gates both the
			// document-level VAT cost position and the per-item VAT positions below.
			var vatDeduction = (document.VatDeduction == VatDeduction.No);
			var positions = new List<AnalyticalDescriptionItemPosition>();
            // The VAT cost position goes first in the list. Any one of these conditions adds it: a
            // universal document with a nonzero rate, a commercial document with an item rate
            // above zero, type 1530 with a zero net total, or a universal document with nonzero
            // gross and net totals.
            if (vatDeduction && SupportVatCost(document.DocumentTypeId))
            {
				if (document is ErpXLUniversalDocument && (document as ErpXLUniversalDocument).TaxRate != null && !(document as ErpXLUniversalDocument).TaxRate.Value.Equals(Decimal.Zero)
					|| document is ErpXLCommercialDocument && (document as ErpXLCommercialDocument).Items != null && (document as ErpXLCommercialDocument).Items.Any(i => i.TaxRate != null && i.TaxRate.Value > 0)
					
					// brararen
					|| (document.DocumentTypeId == 1530 && (document as ErpXLPurchasingDocument).TotalNetAmount == 0)
					|| (document is ErpXLUniversalDocument && (document as ErpXLUniversalDocument).TotalGrossAmount != 0 && (document as ErpXLUniversalDocument).TotalNetAmount != 0))
				{
					positions.Add(new AnalyticalDescriptionItemPosition{Name = String.Format("{0}_{1}", DocumentStr, VatCostStr), IsVat = true});
				}
			}

			// The clip branch expects a universal document whose child is a purchasing document.
			// It adds a header position with Id -1 named with the child's number, a plain header
			// with Id 0, and one position per child item that has a product, named
			// "position/childNumber/productCode".
			if (IsErpXlClip(document.DocumentTypeId))
			{
				var childDoc = childDocument as ErpXLPurchasingDocument;
			    var doc = document as ErpXLUniversalDocument;
				/*add document position*/
				var purchaseTypeName = doc.PurchaseType?.Name;
				// An empty or missing purchase type name falls back to "Towar", which produces
				// names such as "dokument_Towar".
				var primaryPositionName = !String.IsNullOrEmpty(purchaseTypeName) ? purchaseTypeName : "Towar";
				positions.Add(new AnalyticalDescriptionItemPosition { Id = -1, Name = GetADElementPositionName(1, childDoc.Number, "dokument_" + primaryPositionName) });

				positions.Add(new AnalyticalDescriptionItemPosition { Id = 0, Name = "dokument_" + primaryPositionName });
				positions.AddRange(childDoc.Items.Where(item => item.Product != null).Select(item => new AnalyticalDescriptionItemPosition { Id = item.Position, Name = GetADElementPositionName(item.Position, childDoc.Number, item?.Product?.Code ?? "") }).ToList());
			}
            else if (IsSalesDocument(document.DocumentTypeId) && !IsBrararenSalesDocument(document.DocumentTypeId))
            {
				positions.Add(new AnalyticalDescriptionItemPosition{Name = DocumentStr});
                var doc = document as ErpXLCommercialDocument;
                if (elementMode && doc != null && doc.Items != null)
                {
                    positions.AddRange(doc.Items.Where(item => item.Product != null).Select(item => new AnalyticalDescriptionItemPosition { Id = item.Position, Name = GetADElementPositionName(item.Position, GetProductName(item.Product, document.DocumentTypeId)) }).ToList());
                }
            }
			else if (IsPurchasingDocument(document.DocumentTypeId))
			{
                var doc = document as ErpXLPurchasingDocument;
                if (doc != null)
                {
                    var purchaseTypeName = doc.PurchaseType?.Name;
                    var primaryPositionName = !String.IsNullOrEmpty(purchaseTypeName) ? purchaseTypeName : "Towar";

                    // korekta brararen z wartością zerową nie generuje pozycji opisu analitycznego
                    if (!(document.DocumentTypeId == 1530 && doc.TotalNetAmount == 0))
                    {
    					positions.Add(new AnalyticalDescriptionItemPosition { Name = String.Format("{0}_{1}", DocumentStr, primaryPositionName)});
                    }

                    // In element mode, each item with a product gets
                    // "position/product_purchaseType", for example "2/ABC_Towar". When
                    // vatDeduction is set, it also gets a matching "2/ABC_VAT_Koszt" position
                    // marked IsVat. Brararen purchasing types get no element positions.
                    if (elementMode && !IsBrararenPurchasingDocument(document.DocumentTypeId) && doc.Items != null)
                    {
						positions.AddRange(doc.Items.Where(item => item.Product != null).Select(item => new AnalyticalDescriptionItemPosition { Id = item.Position, Name = String.Format("{0}_{1}", GetADElementPositionName(item.Position, GetProductName(item.Product, document.DocumentTypeId)), primaryPositionName)}).ToList());
						
						if (vatDeduction)
						{
							positions.AddRange(doc.Items.Where(item => item.Product != null).Select(item => new AnalyticalDescriptionItemPosition { Id = item.Position, Name = String.Format("{0}_{1}", GetADElementPositionName(item.Position, GetProductName(item.Product, document.DocumentTypeId)), VatCostStr), IsVat = true }).ToList());
						}
                    }
                }
			}
			else if (IsAccuralNote(document.DocumentTypeId))
			{
                var doc = document as ErpXLAccrualNote;
                if (doc != null)
                {
                    var accuralNoteType = doc.AccountingNoteDocumentType;
                    if (accuralNoteType != null)
                    {
                        // Expenditure adds only the expenditure header and Income adds only the
                        // income header. Every other note type adds both, income first.
                        var defaultPositions = new Func<bool, AnalyticalDescriptionItemPosition>(income => new AnalyticalDescriptionItemPosition { Name = income ? "dokument_przychód" : "dokument_rozchód" });
                        switch (accuralNoteType.Typ)
                        {
                            case AccrualNote.AccrualNoteType.Expenditure:
                                positions.Add(defaultPositions(false));
                                break;
                            case AccrualNote.AccrualNoteType.Income:
                                positions.Add(defaultPositions(true));
                                break;
                            default:
                                positions.AddRange(new List<AnalyticalDescriptionItemPosition> { defaultPositions(true), defaultPositions(false) });
                                break;
                        }
                    }
                }

                // Element positions are added only for items that have a Symbol, named from the
                // Symbol's name, for example "4/name".
                if (elementMode && doc != null && doc.Items != null)
                {
                    positions.AddRange(doc.Items.Where(item => item.Symbol != null).Select(item => new AnalyticalDescriptionItemPosition { Id = item.Position, Name = GetADElementPositionName(item.Position, item.Symbol.Name) }).ToList());
                }
			}
			else
			{
				// This replaces the list instead of adding to it. No VAT cost position is lost,
				// because every type in SupportVatCost is handled by the clip or purchasing
				// branch.
				positions = new List<AnalyticalDescriptionItemPosition> { new AnalyticalDescriptionItemPosition { Name = DocumentStr } };
			}
			

			return positions;
		}
		
		 public static ErpXLDocumentAndOAComparisonSummary GetErpXLDocumentAndOAComparisonSummary(ErpXLDocumentData xlData, ErpXLDocumentData data, AnalyticalDescriptionControl.WorkModeType workMode, int documentType)
		{
            // The flag is computed from the passed documentType, not from either document, and is
            // handed to both DetailedCompare calls.
            var isBrararen = IsBrararenDocument(documentType);

			if (xlData == null && data == null)
			{
				return null;
			}

            // Null values are shown as "Brak danych"; any other value uses its ToString.
            var displayValue = new Func<object, string>(value =>
            {
                return value == null ? "Brak danych" : value.ToString();
            });

            // Resolves a dimension value's Id against the workflow side's description dimensions.
            // It returns an empty name when the value is not a DimensionValue, the description has
            // no dimensions, or no dimension matches.
            var getDimensionName = new Func<AnalyticalDescription, object, string>((analyticalDescription, dimensionValue) =>
			{
				var dv = dimensionValue as DimensionValue;
				if (dv == null)
				{
					return String.Empty;
				}
				var dimensions = analyticalDescription.Dimensions;
				if (dimensions == null)
				{
					return String.Empty;
				}

				var dimension = dimensions.FirstOrDefault(d => d.Id == dv.Id);
				if (dimension == null)
				{
					return String.Empty;
				}

				return dimension.Name;
			});

			// Turns one Variance into summary rows. A variance without items or message becomes a
			// header difference, and an "Elementy" variance with a count message becomes a
			// message. An "Elementy" variance with items and no values becomes one element
			// difference per item.
			var addAD = new Action<Variance, ErpXLDocumentComparisonSummary, bool>((v, d, checkDimensions) => 
			{
				if (v.Items == null && v.Message == null)
				{
					d.HeaderDifferences.Add(new ErpXLDocumentComparisonItem { Field = v.Property, ErpXLValue = displayValue.Invoke(v.Value1), NODValue = displayValue.Invoke(v.Value2) });
				}
				
				if (v.Items == null && v.Property == "Elementy" && v.Message == "Różna ilość elementów")
				{
					d.Messages.Add("Różna ilość elementów");
				}

				if (v.Items != null && v.Items.Length > 0 && v.Property == "Elementy" && v.Value1 == null && v.Value2 == null)
				{
                    foreach (var element in v.Items)
                    {
                        var difference = new ErpXLDocumentElementComparisonItem();
                        // The element's name comes from whichever item type matches. The checks
                        // run in sequence, so a later match overwrites an earlier name, and an
                        // analytical-description item with a Position uses that position's text.
                        var erpXLCommercialDocumentItem = element.ElementItem as ErpXLCommercialDocumentItem;
                        if (erpXLCommercialDocumentItem != null)
                        {
                            difference.ElementName = GetADElementPositionName(erpXLCommercialDocumentItem.Position, erpXLCommercialDocumentItem.Product != null ? GetProductName(erpXLCommercialDocumentItem.Product, documentType) : "");
                        }

                        var erpXLAccrualNoteItem = element.ElementItem as ErpXLAccrualNoteItem;
                        if (erpXLAccrualNoteItem != null)
                        {
                            difference.ElementName = GetADElementPositionName(erpXLAccrualNoteItem.Position, erpXLAccrualNoteItem.Symbol != null ? erpXLAccrualNoteItem.Symbol.Name : "");
                        }

                        var analyticalDescriptionItem = element.ElementItem as AnalyticalDescriptionItem;
						if (analyticalDescriptionItem != null && analyticalDescriptionItem.Position != null)
						{
							difference.ElementName = analyticalDescriptionItem.Position.ToString();
						}

                        // When both sides have the element, each property variance becomes a row.
                        // A "Wymiary" variance is expanded into one row per dimension, named by
                        // looking up the workflow-side value.
                        if (!element.IsOrphan1 && !element.IsOrphan2)
                        {
                            if (element.Items != null && element.Items.Length > 0)
                            {
                                foreach (var item in element.Items)
                                {
									// porównywanie wymiaru
									if (item.Property == "Wymiary" && item.Items != null && item.Items.Length > 0)
									{
										difference.Differences = difference.Differences.Concat(item.Items.Select(i => new ErpXLDocumentComparisonItem { Field = getDimensionName.Invoke(data.ErpXLDocumentWithAD.AnalyticalDescription, i.Value2), ErpXLValue = displayValue.Invoke(i.Value1), NODValue = displayValue.Invoke(i.Value2) })).ToList();
									}
									else
									{
										difference.Differences.Add(new ErpXLDocumentComparisonItem { Field = item.Property, ErpXLValue = displayValue.Invoke(item.Value1), NODValue = displayValue.Invoke(item.Value2) });
									} // koniec porównywania wymiaru                                    
                                }
                            }
                        }
                        else
                        {
                            // For an element present on one side only, the flags record which side
                            // has it, and its values are listed as orphan items. Dimension
                            // collections are expanded one row per dimension.
                            difference.IsErpXLOrphan = element.IsOrphan1;
                            difference.IsNODOrphan = element.IsOrphan2;

                            foreach (var item in element.OrphanValues)
                            {
																// tworzenie wartości dla sierot wymiaru
																if (item.Property == "Wymiary" && item.Value != null && item.Value is System.Collections.IEnumerable)
																{
																	foreach (var dimension in item.Value as IEnumerable<object>)
																	{
																		difference.OrphanValues.Add(new ErpXLDocumentOrphanItem { Field = getDimensionName.Invoke(data.ErpXLDocumentWithAD.AnalyticalDescription, dimension), Value = displayValue.Invoke(dimension) });																
																	}												
																}
																else
																{
                                difference.OrphanValues.Add(new ErpXLDocumentOrphanItem { Field = item.Property, Value = displayValue.Invoke(item.Value) });
															}
															// tworzenie wartości dla sierot wymiaru   
															}                             
                        }

                        d.ElementDifferences.Add(difference);
                    }
                }
			});



			var summary = new ErpXLDocumentAndOAComparisonSummary();
			// A missing XL document ends the comparison with one message, and the document, API
			// and description checks are skipped.
			if (xlData.ErpXLDocumentWithAD == null || xlData.ErpXLDocumentWithAD.Document == null)
			{
				summary.DocumentDifferences.Messages.Add("Szukany dokument nie istnieje w XL");
				return summary;
			}
			var xlDoc = xlData.ErpXLDocumentWithAD.Document;
			var doc = data.ErpXLDocumentWithAD.Document;
			foreach(var d in xlDoc.DetailedCompare(doc, workMode, isBrararen))
			{
				addAD.Invoke(d, summary.DocumentDifferences, false);
			}

			var xlApiProperties = xlData.ApiPropertiesValues;
			var apiProperties = data.ApiPropertiesValues;
			if (xlApiProperties != null || apiProperties != null)
			{
				// API values are compared only when both dictionaries exist with equal counts;
				// unlike CompareErpXLDocumentData, a count mismatch adds no message here.
				// DateTimes are compared by value and strings by content; other values use
				// object.Equals; a DateTime on one side and a string on the other records no
				// difference.
				if (xlApiProperties != null && apiProperties != null && xlApiProperties.Count == apiProperties.Count)
				{
					foreach (var prop in xlApiProperties.Keys)
					{
						var xlValue = xlApiProperties[prop];
						var value = apiProperties[prop];

						if ((xlValue is DateTime && value is DateTime && (DateTime)xlValue != (DateTime)value)
							|| (xlValue is string && value is string && (string)xlValue != (string)value)
							|| (!(xlValue is DateTime) && !(xlValue is string) && !(value is DateTime) && !(value is string) && !object.Equals(xlValue, value)))
						{
							summary.DocumentDifferences.HeaderDifferences.Add(new ErpXLDocumentComparisonItem { Field = prop, ErpXLValue = displayValue.Invoke(xlValue), NODValue = displayValue.Invoke(value) });
						}
				
					}
				}
			}

			// Descriptions are compared only when the workflow side has one; a description missing
			// on both sides is no difference.
			if ((xlData.ErpXLDocumentWithAD == null || xlData.ErpXLDocumentWithAD.AnalyticalDescription == null)
				&& data.ErpXLDocumentWithAD.AnalyticalDescription != null)
			{
				summary.AnalyticalDescriptionDifferences.Messages.Add("Opis analityczny dokumentu nie istnieje w XL");
			}
			else if (data.ErpXLDocumentWithAD.AnalyticalDescription != null)
			{
				var xlAD = xlData.ErpXLDocumentWithAD.AnalyticalDescription;
				var ad = data.ErpXLDocumentWithAD.AnalyticalDescription;
				foreach (var a in xlAD.DetailedCompare(ad, workMode, isBrararen))
				{
					addAD.Invoke(a, summary.AnalyticalDescriptionDifferences, true);
				}
			}

			// Null is returned both when there is nothing to compare and when nothing differs, so
			// callers cannot tell the two apart.
			if (summary.IsEmpty)
			{
				return null;
			}
			return summary;
		}

		/// <summary>
		/// Returns the differences keyed by section label. A key with a null list is a message on
		/// its own, which GetErpXLDocumentsComparisonMessage prints as a bare line. An empty
		/// dictionary means no input or no differences.
		/// </summary>
		public static Dictionary<string, List<Variance>> CompareErpXLDocumentData(ErpXLDocumentData xlData, ErpXLDocumentData data, AnalyticalDescriptionControl.WorkModeType workMode, bool isBrararen)
		{
			var variances = new List<Variance>(); 
			var diffXL = new Dictionary<string, List<Variance>>();
			
			if (xlData == null && data == null)
			{
				return diffXL;
			}
			else if (xlData.ErpXLDocumentWithAD == null || xlData.ErpXLDocumentWithAD.Document == null)
			{
				diffXL.Add("Szukany dokument nie istnieje w XL", null);
				return diffXL;
			}

			var xlDoc = xlData.ErpXLDocumentWithAD.Document;
			var doc = data.ErpXLDocumentWithAD.Document;

			variances = xlDoc.DetailedCompare(doc, workMode, isBrararen);
			if (variances.Count > 0)
			{
				diffXL.Add("Dokument", variances);
			}

			var xlApiProperties = xlData.ApiPropertiesValues;
			var apiProperties = data.ApiPropertiesValues;
			if (xlApiProperties != null || apiProperties != null)
			{
				// Unlike the summary method, a missing dictionary on one side or a count mismatch
				// is reported as a message entry.
				if (xlApiProperties == null || apiProperties == null || xlApiProperties.Count != apiProperties.Count)
				{
					diffXL.Add("Różna ilość mapowanych pól API", null);
				}
				else
				{
					variances = new List<Variance>();
					foreach (var prop in xlApiProperties.Keys)
					{
						var xlValue = xlApiProperties[prop];
						var value = apiProperties[prop];

						if ((xlValue is DateTime && value is DateTime && (DateTime)xlValue != (DateTime)value)
							|| (xlValue is string && value is string && (string)xlValue != (string)value)
							|| (!(xlValue is DateTime) && !(xlValue is string) && !(value is DateTime) && !(value is string) && !object.Equals(xlValue, value)))
						{
							variances.Add(new Variance { Property = prop, Value1 = xlValue, Value2 = value });
						}
					}

					if (variances.Count > 0)
					{
						diffXL.Add("Mapowane pola API", variances);
					}
				}
			}

			// The description is checked through the DocumentHasAnalyticalDescription flag rather
			// than by testing the description for null.
			if (!xlData.DocumentHasAnalyticalDescription)
			{
				diffXL.Add("Opis analityczny dokumentu nie istnieje w XL", null);
			}
			else
			{
				var xlAD = xlData.ErpXLDocumentWithAD.AnalyticalDescription;
				var ad = data.ErpXLDocumentWithAD.AnalyticalDescription;
				variances = xlAD.DetailedCompare(ad, workMode, isBrararen);
				if (variances.Count > 0)
				{
					diffXL.Add("Opis analityczny", variances);
				}
			}

			return diffXL;
		}

		/// <summary>
		/// Formats each section as "label:" followed by its variances indented one level and a
		/// blank line. Null-valued keys print as a single line, and sections with an empty list
		/// print nothing. An empty or null input returns null rather than an empty string.
		/// </summary>
		public static string GetErpXLDocumentsComparisonMessage(Dictionary<string, List<Variance>> results)
		{
			if (results == null || results.Count == 0)
			{
				return null;
			}

			var message = new StringBuilder();
			foreach (var result in results)
			{
				if (result.Value != null && result.Value.Count > 0)
				{
					message.Append(result.Key + ":\n");
					foreach (var v in result.Value)
					{
						message.Append(GetComparisonMessage(v, true, 1));
					}
					message.Append("\n");
				}
				else if (result.Value == null && !String.IsNullOrEmpty(result.Key))
				{
					message.Append(result.Key + "\n");
				}
			}
			return message.ToString();
		}


		/// <summary>
		/// A leaf variance prints as "indent Property: XL=v1 OD=v2 message"; a null value prints
		/// "Brak danych", and a leaf with an empty Property prints nothing. For example, level 1
		/// gives "    Name: XL=10 OD=12 ". A variance with items prints its header line and then
		/// recurses one level deeper.
		/// </summary>
		private static string GetComparisonMessage(Variance variance, bool isXLDataFirst = true, int level = 0)
		{
			if (variance == null)
			{
				return null;
			}

			var tabs = GetTabs(level);
			// The side labels swap when isXLDataFirst is false, so Value1 is then labelled OD.
			var xlData = isXLDataFirst ? "XL" : "OD";
			var nodData = isXLDataFirst ? "OD" : "XL";

			var message = new StringBuilder();
			if (variance.Items == null || variance.Items.Length == 0)
			{
				if (!String.IsNullOrEmpty(variance.Property))
				{
					message.Append(tabs);
					message.Append(variance.Property + ": ");

					if (variance.Value1 != null)
					{
						message.Append(xlData + "=" + variance.Value1?.ToString() + " ");
					}
					else
					{
						message.Append(xlData + "=Brak danych ");
					}

					if (variance.Value2 != null)
					{
						message.Append(nodData + "=" + variance.Value2?.ToString() + " ");
					}
					else
					{
						message.Append(nodData + "=Brak danych ");
					}

					if (!String.IsNullOrEmpty(variance.Message))
					{
						message.Append(variance.Message);
					}

					message.Append("\n");
				}
			}
			else if (variance.Items != null && variance.Items.Length > 0)
			{
				message.Append(tabs);
				if (!String.IsNullOrEmpty(variance.Property))
				{
					message.Append(variance.Property + ": ");
				}

				if (!String.IsNullOrEmpty(variance.Message))
				{
					message.Append(variance.Message);
				}
				message.Append("\n");

				foreach(var item in variance.Items)
				{
					message.Append(GetComparisonMessage(item, true, level+1));
				}
			}

			return message.ToString();
		}

		/// <summary>
		/// Only the clip type 14891 has a child type, which is 1489; any other type throws
		/// NotSupportedException.
		/// </summary>
		public static int GetChildDocumentType(int documentTypeId)
		{
			// klips
			if (IsErpXlClip(documentTypeId))
			{
				return 1489;
			}

			throw new NotSupportedException();
		}

        /// <summary>
        /// Four spaces per level, so level 2 gives eight spaces; zero or a negative level gives an
        /// empty string.
        /// </summary>
        private static string GetTabs(int n)
        {
            var builder = new StringBuilder();
			for(int i=0; i<n; i++) {
				builder.Append("    ");
			}
			return builder.ToString();
        }


		#region TRA_NAG functions

		public static bool IsTraNagDocument(int documentType)
		{
			// Plain membership test over a fixed list, with the set rebuilt on each call; the IMP,
			// ZAM and MEM checks below follow the same pattern.
			return new HashSet<int>
			{
				1312, 1320, 1489, 1490, 1497, 1498, 1520, 1521, 1526, 1528, 1529, 1530, 1603, 1604,	1616, 1617, 1624, 1625, 1824, 1828, 1832, 1836, 1968, 2000, 2001, 2002, 
				2003, 2004, 2005, 2008, 2009, 2010, 2013, 2033, 2034, 2035,  2036, 2037, 2038, 2039, 2041, 2042, 2043, 2044, 2045, 2047, 15261
			}
			.Contains(documentType);
		}
		#endregion



		#region IMP_NAG functions
		public static bool IsImpNagDocument(int documentType)
		{
			return new HashSet<int>
			{
				3344, 3352
			}
			.Contains(documentType);
		}
		#endregion

        public static bool IsDocumentWithoutTaxRate(int documentType, bool isChild = false)
        {
            return new HashSet<int>
            {
                3344, 1490, 1617, 1616, 3376, 3377, 9603
            }
            .Contains(documentType);
       }

        #region ZAM_NAG functions

        public static bool IsZamNagDocument(int documentType)
		{
			return new HashSet<int>
			{
                960, 8832, 8960, 9601, 9602, 9603
			}
			.Contains(documentType);
		}
		#endregion

		#region MEM_NAG functions

		public static bool IsMemNagDocument(int documentType)
		{
			return new HashSet<int>
			{
				4144, 4145
			}
			.Contains(documentType);
		}
		#endregion

		/// <summary>
		/// Only these types are accepted for document comparison. The list includes 14891 but not
		/// the order types 9601 to 9603.
		/// </summary>
		public static bool IsDocumentComparisonSupported(int documentType)
		{
			return new HashSet<int>
			{
				// handlowe
				2033, 2037, 1521, 2038, 1526, 
				// noty księgowe
				4144,
				// ferturowe zakupowe
				1530, 1529, 15261, 14891
			}.Contains(documentType);
		}

		public static bool SupportVatDeduction(int documentType)
		{
            return false;
		}

		/// <summary>
		/// Only the purchasing types 1521, 1526 and 15261, the sales type 2038 and the purchase
		/// order 9602 support multiline mapping.
		/// </summary>
		public static bool IsMultilineMappingSupported(int documentType)
		{
			return new HashSet<int>
			{
				1521, 1526, // zakupowe
				2038, // sprzedażowe
				15261, // fakturowe brararen
				9602 // zamówienie zakupu
			}.Contains(documentType);
		}


		/// <summary>
		/// Emits rows grouped by control type in a fixed order: numeric, string, date, bool, list,
		/// ERP and custom action. A control of any other type yields no row. With flag false, text
		/// values are wrapped in single quotes; numbers, bools, ids and NULL are never quoted.
		/// </summary>
		public static IList<ControlNameAndValueTable> PrepareControlsNameWithValuesCollection(IEnumerable<WorkflowControlWithValue> controls, bool flag = false)
		{
			IList<ControlNameAndValueTable> result = new List<ControlNameAndValueTable>();

			var numericControlTypes = new List<ControlType> { ControlType.Int, ControlType.Real, ControlType.Decimal };
			foreach (var c in controls.Where(c => numericControlTypes.Contains(c.Control.GetControlType())))
			{
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name,
					Value = String.Format("{0}", c.Value)
				});
			}

			foreach (var c in controls.Where(c => c.Control.GetControlType() == ControlType.String))
			{
				// A null string value becomes empty, so it is written as '' when quoting and as an
				// empty value when flag is set.
				var stringValue = c.Value != null ? $"{c.Value}" : "";
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name,
					Value = flag ? stringValue : String.Format("'{0}'", stringValue)
				});
			}

			foreach (var c in controls.Where(c => c.Control.GetControlType() == ControlType.DateTime))
			{
				// Assumes DateTime controls carry DateTimeWorkflowControl; a missing value object
				// is written as NULL.
				var control = c._control as DateTimeWorkflowControl;
				var cValueObj = c._value as DateTimeWorkflowControlValue;
				var value = "";
				if (cValueObj != null && cValueObj.Value.HasValue)
				{
					// Date-and-time controls use "yyyy-MM-dd HH:mm:ss" and date-only controls use
					// "yyyy-MM-dd". Rebuilding the value from date, hour, minute and second also
					// drops any fraction of a second.
					var format = control.DateAndTime ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd";
					if (cValueObj.Value.HasValue)
					{
						// dzielimy na czesci zeby nie robic strefy w DateTime
						value = cValueObj.Value.Value.Date.AddHours(cValueObj.Value.Value.Hour).AddMinutes(cValueObj.Value.Value.Minute).AddSeconds(cValueObj.Value.Value.Second).ToString(format);
					}

					result.Add(new ControlNameAndValueTable
					{
						Name = c.Control.Name,
						Value = flag ? value : String.Format("'{0}'", value)
					});
				}
				else
				{
					// A missing date is written as the bare text NULL, whether or not quoting is
					// on.
					result.Add(new ControlNameAndValueTable
					{
						Name = c.Control.Name,
						Value = "NULL"
					});
				}
			}

			foreach (var c in controls.Where(c => c.Control.GetControlType() == ControlType.Bool))
			{
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name,
					Value = String.Format("{0}", c.Value)
				});
			}

			// Each list control yields four rows: "_id", "_VALUE", the plain name and "_MODE". For
			// a control X with value Id 5 and name A, and quoting on, this gives X_id=5,
			// X_VALUE='A', X='A' and X_MODE=1. With no value, the id is "0" and both texts are
			// empty.
			foreach (var c in controls.Where(c => c.Control.GetControlType() == ControlType.List))
			{
				var cValueObj = c.Value as ListWorkflowControlValue;
				string valueId = "0";
				string value = "";
				if (cValueObj != null && cValueObj.Value != null)
				{
					valueId = cValueObj.Value.Id.ToString();
					value = cValueObj.Value.Name != null ? cValueObj.Value.Name : "";
				}
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_id",
					Value = valueId
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_VALUE",
					Value = flag ? value : String.Format("'{0}'", value)
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name,
					Value = flag ? value : String.Format("'{0}'", value)
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_MODE",
					Value = "1"
				});
			}

			var erpControlTypes = new List<ControlType>
				{
					ControlType.AnalyticalDescription,
					ControlType.ERPDocument,
					ControlType.ERPArticle,
					ControlType.ERPContractor
				};
			// Each ERP control yields "_GIDNUMER", "_GIDTYP" and a plain-name row with the value's
			// ToString. The number comes from the value and is NULL when empty. The type comes
			// from the control for descriptions and documents, from PayerType.Contractor for
			// contractors, and is fixed at 16 for articles.
			foreach (var c in controls.Where(c => erpControlTypes.Contains(c.Control.GetControlType())))
			{
				int? documentId = null;
				int? type = null;
				if (c.Control.GetControlType().Equals(ControlType.AnalyticalDescription))
				{
					if (c.Value != null && c.Value.HasValue())
					{
						documentId = ((AnalyticalDescriptionWorkflowControlValue)c.Value).DocumentId;
					}
					type = ((AnalyticalDescriptionControl)c.Control).Type;
				}
				else if (c.Control.GetControlType().Equals(ControlType.ERPDocument))
				{
					if (c.Value != null && c.Value.HasValue())
					{
						documentId = ((ErpDocumentWorkflowControlValue)c.Value).Id;
					}
					type = ((ErpDocumentWorkflowControl)c.Control).Type;
				}
				else if (c.Control.GetControlType().Equals(ControlType.ERPContractor))
				{
					if (c.Value != null && c.Value.HasValue())
					{
						documentId = ((ContractorWorkflowControlValue)c.Value).Id;
					}
					type = (int)PayerType.Contractor;
				}
				else if (c.Control.GetControlType().Equals(ControlType.ERPArticle))
				{
					if (c.Value != null && c.Value.HasValue())
					{
						documentId = ((ArticleWorkflowControlValue)c.Value).Id;
					}
					type = 16;
				}

				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_GIDNUMER",
					Value = (!documentId.HasValue) ? "NULL" : documentId.ToString()
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_GIDTYP",
					Value = (!type.HasValue) ? "NULL" : type.ToString()
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name,
					Value = (c.Value != null ? c.Value.ToString() ?? "" : "")
				});
			}

			// Each custom action yields five result rows, for exe, IIS, ERP, DMS and script. Every
			// one is NULL when the control has no value.
			foreach (var c in controls.Where(c => c.Control.GetControlType() == ControlType.CustomAction))
			{
				int? exe = c.Value != null && c.Value.HasValue() ? ((CustomActionControlValue)c.Value).ExecutableFileResult : null;
				int? iis = c.Value != null && c.Value.HasValue() ? ((CustomActionControlValue)c.Value).ExecutableIISFileResult : null;
				int? erp = c.Value != null && c.Value.HasValue() ? ((CustomActionControlValue)c.Value).ERPStoredProcedureResult : null;
				int? dms = c.Value != null && c.Value.HasValue() ? ((CustomActionControlValue)c.Value).DMSProcedureResult : null;
				string cs = c.Value != null && c.Value.HasValue() ? ((CustomActionControlValue)c.Value).CsScriptResult : null;

				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_EXE",
					Value = (!exe.HasValue) ? "NULL" : exe.ToString()
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_IISEXE",
					Value = (!iis.HasValue) ? "NULL" : iis.ToString()
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_ERP",
					Value = (!erp.HasValue) ? "NULL" : erp.ToString()
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_DMS",
					Value = (!dms.HasValue) ? "NULL" : dms.ToString()
				});
				result.Add(new ControlNameAndValueTable
				{
					Name = c.Control.Name + "_CSSCRIPT",
					Value = (cs == null) ? "NULL" : cs
				});
			}

			return result;
		}

		/// <summary>
		/// Copies the per-type feature flags onto the document. SupportForeignCurrency is called
		/// without isChild, so type 1489 is marked as not supporting foreign currency here.
		/// </summary>
		public static void CalculateErpXlDocumentVisibileProperties(int documentType, ErpXLDocument doc) {
			doc.SupportForeignCurrency = DocumentUtils.SupportForeignCurrency(documentType); 
			doc.SupportDocumentSeries = DocumentUtils.SupportSeries(documentType);
			doc.SupportPayer = DocumentUtils.SupportPayer(documentType);
			doc.SupportCustomer = DocumentUtils.SupportCustomer(documentType);
			doc.SupportPriceType = DocumentUtils.SupportPriceType(documentType);
			doc.SupportPriceTypeChange = DocumentUtils.SupportPriceTypeChange(documentType);
			doc.SupportVatRegister = DocumentUtils.SupportVatRegister(documentType);
			doc.SupportVatDeduction = DocumentUtils.SupportVatDeduction(documentType);
			doc.SupportWarehouse = DocumentUtils.SupportWarehouse(documentType);
			doc.SupportSourceWarehouse = DocumentUtils.SupportSourceWarehouse(documentType);
		}

		/// <summary>
		/// A control counts as missing when it is required and has no value, or when its required
		/// confirmations are not given.
		/// </summary>
		public static List<WorkflowControlWithValue> GetRequiredControlsWithoutValue(IEnumerable<WorkflowControlWithValue> controls) {
            // Since && binds tighter than ||, these are three alternatives. The two confirmation
            // checks apply even when the control is not required. A value that does not implement
            // IHasDocumentConfirmsProperties gives null, and null is not true, so it counts as
            // unconfirmed.
            return controls.Where(c => c.Control.IsRequired == 1 && (c.Value == null || !c.Value.HasValue())
                || (c.Control is IDocumentConfirmableControl && (c.Control as IDocumentConfirmableControl).HasRequiredContentConfirmTerms()
                    && (c.Value as IHasDocumentConfirmsProperties)?.IsConfirmedInContentTerms != true) 
                || (c.Control is IDocumentConfirmableControl && (c.Control as IDocumentConfirmableControl).HasRequiredIntegrityAndAccountsConfirmTerms() 
                    && (c.Value as IHasDocumentConfirmsProperties)?.IsConfirmedInIntegrityAndAccountsTerms != true)).ToList();
        }
	}
}
