using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brarovo.Data;
using Brarovo.PriceListItemRepositoryImplementation;
using Brarovo.UI.Common;
using BrarovoServer;
using Xunit;

namespace PrintTemplates.Tests
{
    /// <summary>
    /// The price-list cache (013) as the start program sets it up, against the price list of the server stand-in's
    /// Centre restaurant: pizza (350, 320 for catering), cola (55), borscht (290 to 31 May, 310 from 1 June),
    /// mozzarella (700), and the Greek salad in the weekend menu change only.
    /// </summary>
    public class PriceListTests : IDisposable
    {
        private static readonly DateTime Tuesday = new DateTime(2024, 5, 14);
        private static readonly DateTime Saturday = new DateTime(2024, 5, 18);
        private readonly PrintRun run = new PrintRun();
        private readonly PriceListItemRepository repository = (PriceListItemRepository)PriceListItemRepositoryInstance.INSTANCE;
        private readonly DepartmentEntity centre;

        public PriceListTests()
        {
            centre = run.Store.Get<DepartmentEntity>(PrintRun.Id(41, 1));
        }

        public void Dispose()
        {
            run.Dispose();
        }

        private Product Product(int kind, int number)
        {
            return run.Store.Get<Product>(PrintRun.Id(kind, number));
        }

        private void Change(Guid itemId, string field, object value)
        {
            var item = run.Store.Get<PriceListItem>(itemId);
            typeof(PriceListItem).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, value);
            run.Store.Save(item);
        }

        [Fact]
        public void TheCacheLoadsFromTheServerAndUpdatesByRevision()
        {
            var repository = new PriceListItemRepository();
            Assert.Equal(-1, repository.KnownRevision);
            repository.UpdateNow(null, PriceListUpdateCallType.Sync);
            Assert.Equal(run.Store.Revision, repository.KnownRevision);
            Assert.Equal(DateTime.Today, repository.KnownDate);
            Assert.Equal(55, repository.ItemsById[PrintRun.Id(100, 12)].Price);

            Change(PrintRun.Id(100, 12), "price", (decimal?)60m);
            Change(PrintRun.Id(100, 16), "deleted", true);
            repository.UpdateNow(null, PriceListUpdateCallType.Sync);

            Assert.Equal(run.Store.Revision, repository.KnownRevision);
            Assert.Equal(60, repository.ItemsById[PrintRun.Id(100, 12)].Price);
            Assert.False(repository.ItemsById.ContainsKey(PrintRun.Id(100, 16)));
            Assert.Equal(60, repository.GetPricesForCategory(new HashSet<ProductSizeKey> { new ProductSizeKey(Product(2, 2), null) }, centre, null, DateTime.Today,
                PriceListUpdateCallType.Sync).Single().Value);
        }

        [Fact]
        public void TheMenuOfADayHoldsTheBaseItemsInTheirDatesAndTheScheduledChangesOfThatDay()
        {
            var salad = Product(2, 4);

            Assert.True(repository.IncludedInMenu(Product(2, 1), centre, true, Tuesday));
            Assert.False(repository.IncludedInMenu(salad, centre, true, Tuesday));
            Assert.True(repository.IncludedInMenu(salad, centre, true, Saturday));
            Assert.False(repository.IncludedInMenu(salad, centre, false, Saturday));
            // Flour has no price-list item: its own default decides.
            Assert.False(repository.IncludedInMenu(Product(96, 1), centre, true, Tuesday));
        }

        [Fact]
        public void PricesComeFromTheCategoryThenTheItemThenTheProductsDefault()
        {
            var pizza = new ProductSizeKey(Product(2, 1), null);
            var borscht = new ProductSizeKey(Product(2, 3), null);
            var salad = new ProductSizeKey(Product(2, 4), null);
            var flour = new ProductSizeKey(Product(96, 1), null);
            var catering = run.Store.Get<ClientPriceCategory>(PrintRun.Id(91, 10));

            var prices = PriceListItemRepositoryInstance.INSTANCE.GetPricesForCategory(new HashSet<ProductSizeKey> { pizza, borscht, salad, flour }, centre, catering, Tuesday);

            Assert.Equal(320, prices[pizza]);
            Assert.Equal(290, prices[borscht]);
            Assert.Equal(250, prices[salad]);
            Assert.Equal(0, prices[flour]);
            Assert.Equal(310, PriceListItemRepositoryInstance.INSTANCE.GetPricesForCategory(new HashSet<ProductSizeKey> { borscht }, centre, null, new DateTime(2024, 6, 5))[borscht]);
            Assert.Equal(350, PriceListItemRepositoryInstance.INSTANCE.GetPricesForCategory(new HashSet<ProductSizeKey> { pizza }, centre, null, DateTime.Today)[pizza]);
        }
    }
}
