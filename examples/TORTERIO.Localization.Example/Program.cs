/*
 * Prints the localized display name and category of each Customer property through TypeDescriptor,
 * then validates a Customer with an empty name and an age of 200 and prints the localized error
 * messages. The ResourceManager is initialized first, from resources.json beside the executable,
 * so the localized attributes can find their texts when they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using TORTERIO.Localization.Attributes;

namespace TORTERIO.Localization.Example
{
    public class Customer
    {
        [LocalizedDisplayName("CustomerName", "Name")]
        [LocalizedCategory("General", "General")]
        [LocalizedRequired(ErrorMessage = "NameRequired", Fallback = "The name is required.")]
        public string Name { get; set; }

        [LocalizedDisplayName("CustomerAge", "Age")]
        [LocalizedCategory("General", "General")]
        [LocalizedRange(0, 150, ErrorMessage = "AgeRange", Fallback = "The age must be between 0 and 150.")]
        public int Age { get; set; }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument picks the language; with none, an empty string is passed, which
            // the tests expect to resolve to de-AT texts.
            string language = args.Length > 0 ? args[0] : string.Empty;
            ResourceManager.Initialize(new DataProviderJson(Path.Combine(AppContext.BaseDirectory, "resources.json")), language, string.Empty);

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(Customer)))
                Console.WriteLine($"{property.Name}: {property.DisplayName} [{property.Category}]");

            var customer = new Customer { Name = string.Empty, Age = 200 };
            var results = new List<ValidationResult>();
            // Passing true validates all properties, so the Range check on Age (200 is above 150)
            // runs alongside Required on the empty Name.
            Validator.TryValidateObject(customer, new ValidationContext(customer), results, true);
            foreach (var result in results)
                Console.WriteLine(result.ErrorMessage);
        }
    }
}
