using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data {
    /// <summary>
    /// The server's users and their discount cards.
    /// </summary>
    public interface IUsersService {
        IServiceMethodCall<DiscountCard> CreateDiscountCard(ByValue<DiscountCard> discountCard);

        IServiceMethodCall<DiscountCard> UpdateDiscountCard(ByValue<DiscountCard> discountCard);

        /// <summary>
        /// Marks the card deleted.
        /// </summary>
        IServiceMethodCall<object> DeleteDiscountCard(DiscountCard discountCard);

        IServiceMethodCall<object> DeleteDiscountCards(List<DiscountCard> discountCards);

        IServiceMethodCall<object> UndeleteDiscountCard(DiscountCard discountCard);
    }

    internal class UsersService : IUsersService {
        private readonly RemoteMethodCaller createDiscountCardCaller;
        private readonly RemoteMethodCaller updateDiscountCardCaller;
        private readonly RemoteMethodCaller deleteDiscountCardCaller;
        private readonly RemoteMethodCaller deleteDiscountCardsCaller;
        private readonly RemoteMethodCaller undeleteDiscountCardCaller;

        internal UsersService() {
            createDiscountCardCaller = new RemoteMethodCaller("users", "createDiscountCard");
            createDiscountCardCaller.AddArg("discountCard", typeof(ByValue<DiscountCard>));
            updateDiscountCardCaller = new RemoteMethodCaller("users", "updateDiscountCard");
            updateDiscountCardCaller.AddArg("discountCard", typeof(ByValue<DiscountCard>));
            deleteDiscountCardCaller = new RemoteMethodCaller("users", "deleteDiscountCard");
            deleteDiscountCardCaller.AddArg("discountCard", typeof(DiscountCard));
            deleteDiscountCardsCaller = new RemoteMethodCaller("users", "deleteDiscountCards");
            deleteDiscountCardsCaller.AddArg("discountCards", typeof(List<DiscountCard>));
            undeleteDiscountCardCaller = new RemoteMethodCaller("users", "undeleteDiscountCard");
            undeleteDiscountCardCaller.AddArg("discountCard", typeof(DiscountCard));
        }

        public IServiceMethodCall<DiscountCard> CreateDiscountCard(ByValue<DiscountCard> discountCard) {
            return createDiscountCardCaller.CreateCall<DiscountCard>(new object[]{discountCard});
        }

        public IServiceMethodCall<DiscountCard> UpdateDiscountCard(ByValue<DiscountCard> discountCard) {
            return updateDiscountCardCaller.CreateCall<DiscountCard>(new object[]{discountCard});
        }

        public IServiceMethodCall<object> DeleteDiscountCard(DiscountCard discountCard) {
            return deleteDiscountCardCaller.CreateCall<object>(new object[]{discountCard});
        }

        public IServiceMethodCall<object> DeleteDiscountCards(List<DiscountCard> discountCards) {
            return deleteDiscountCardsCaller.CreateCall<object>(new object[]{discountCards});
        }

        public IServiceMethodCall<object> UndeleteDiscountCard(DiscountCard discountCard) {
            return undeleteDiscountCardCaller.CreateCall<object>(new object[]{discountCard});
        }
    }

    /// <summary>
    /// The server's customer directory.
    /// </summary>
    public interface ICustomerService {
        /// <summary>
        /// Saves a new or changed customer.
        /// </summary>
        IServiceMethodCall<Customer> SaveCustomer(Customer customer);
    }

    internal class CustomerService : ICustomerService {
        private readonly RemoteMethodCaller saveCustomerCaller;

        internal CustomerService() {
            saveCustomerCaller = new RemoteMethodCaller("customers", "saveCustomer");
            saveCustomerCaller.AddArg("customer", typeof(Customer));
        }

        public IServiceMethodCall<Customer> SaveCustomer(Customer customer) {
            return saveCustomerCaller.CreateCall<Customer>(new object[]{customer});
        }
    }
}
