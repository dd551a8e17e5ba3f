/*
 * Numeric status codes for problems found in master data, such as missing groups, properties or
 * descriptors, exclusions, bounds, formula assignment and evaluation, and invalid price regions;
 * 1000 marks an exception.
 */
namespace BELNORO.MasterData.Logic
{
  public enum EStatusType
  {
    MissingGroup = 70,
    MissingPropertyID = 71,
    MissingPropertyValueID = 72,
    MissingVarible = 73,
    MissingDescriptor = 74,
    NotAProperty = 80,
    NotATextComplement = 81,
    PropertyAlreadyExcluded = 82,
    PropertyValueAlreadyExcluded = 83,
    NoArticleLeft = 84,
    NoValuesLeft = 85,
    AlreadySumDescr = 86,
    AlreadySubDescr = 87,
    NumericValueOutOfBounds = 88,
    FormulaAlreadyAssigned = 90,
    FormulaNotAssigned = 91,
    ExpressionEvaluatorError = 92,
    FormulaLoop = 93,
    /// <summary>
    /// The codes from 150 on concern the pairing and order of sum/sub descriptors and of
    /// reference/repeat items, and the catalog and group checks.
    /// </summary>
    SumDescrWithoutSubDescr = 150,
    SubDescrWithoutSumDescr = 151,
    RefItemWithoutRepItems = 160,
    RepItemWithoutRefItem = 161,
    RefRepBadOrder = 162,
    RepItemIdentic = 163,
    WrongCatalog = 164,
    WrongGroupType = 165,
    WrongGroupID = 166,
    RepItemNullText = 167,
    RepItemMissingProperty = 168,
    PriceRegionInvalid = 201,
    Exception = 1000

  }
}
