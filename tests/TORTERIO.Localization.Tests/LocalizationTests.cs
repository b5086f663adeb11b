/*
 * Tests the ResourceManager lookup order and formatting, the localized attributes read through
 * TypeDescriptor, and the validation messages they produce. Every test reinitializes the static
 * ResourceManager from resources.json before asserting, which is why parallel test runs are
 * disabled. One test clears the instance instead, to check the attributes' own fallback texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using TORTERIO.Localization.Attributes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORTERIO.Localization.Tests
{
    public class LocalizationTests
    {
        /// <summary>
        /// Name carries all three kinds of attribute, while Age has only a category and a range, so
        /// Age's display name is not localized.
        /// </summary>
        private class Person
        {
            [LocalizedDisplayName("PersonName", "Name (fallback)")]
            [LocalizedCategory("General", "General (fallback)")]
            [LocalizedRequired(ErrorMessage = "NameRequired", Fallback = "Name required (fallback)")]
            public string Name { get; set; }

            [LocalizedCategory("Details", "Details (fallback)")]
            [LocalizedRange(0, 150, ErrorMessage = "AgeRange", Fallback = "Age out of range (fallback)")]
            public int Age { get; set; }
        }

        /// <summary>
        /// Exists only to reach the protected m_Instance field; its private constructor is never
        /// called.
        /// </summary>
        private class UninitializedResourceManager : ResourceManager
        {
            private UninitializedResourceManager() : base(null, string.Empty, string.Empty)
            {
            }

            public static void Reset()
            {
                // Clearing the singleton leaves the attributes with no ResourceManager, so the
                // test expects them to use their own fallback texts.
                m_Instance = null;
            }
        }

        private static void Initialize(string language, string fallbackLanguage)
        {
            ResourceManager.Initialize(new DataProviderJson(Path.Combine(AppContext.BaseDirectory, "resources.json")), language, fallbackLanguage);
        }

        private static PropertyDescriptor Property(string name)
        {
            return TypeDescriptor.GetProperties(typeof(Person))[name];
        }

        /// <summary>
        /// Passes true so the Range attribute is checked too; otherwise only Required would run and
        /// the expected Age message would be missing.
        /// </summary>
        private static string[] Validate(Person person)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(person, new ValidationContext(person), results, true);
            return results.Select(result => result.ErrorMessage).ToArray();
        }

        [Fact]
        public void GetResource_TakesLanguageThenFallbackLanguageThenKey()
        {
            Initialize("en-US", "de-AT");
            Assert.Equal("Full name", ResourceManager.Instance.GetResource("PersonName"));
            // With fr-FR the expected text is the de-AT one, so the lookup moved on to the
            // fallback language; Missing is expected back unchanged as its own key.
            Initialize("fr-FR", "de-AT");
            Assert.Equal("Vollständiger Name", ResourceManager.Instance.GetResource("PersonName"));
            Assert.Equal("Missing", ResourceManager.Instance.GetResource("Missing"));
        }

        [Fact]
        public void GetResource_EmptyLanguageMeansDeAT()
        {
            Initialize(string.Empty, "en-US");
            Assert.Equal("Vollständiger Name", ResourceManager.Instance.GetResource("PersonName"));
        }

        [Fact]
        public void GetResource_FormatsValueWithParamsOnly()
        {
            Initialize("en-US", string.Empty);
            Assert.Equal("Hello Anna, 3 items", ResourceManager.Instance.GetResource("Greeting", "Anna", "3"));
            // Called without arguments, the braces in the Braces value are expected to come back
            // literally rather than be treated as format placeholders.
            Assert.Equal("Set {like this}", ResourceManager.Instance.GetResource("Braces"));
        }

        [Fact]
        public void TypeDescriptor_ReadsLocalizedDisplayNameAndCategory()
        {
            Initialize("en-US", string.Empty);
            Assert.Equal("Full name", Property("Name").DisplayName);
            Assert.Equal("General data", Property("Name").Category);
        }

        [Fact]
        public void Validator_GivesLocalizedMessages()
        {
            Initialize("en-US", string.Empty);
            Assert.Equal(new[] { "The name is missing", "The age is out of range" }, Validate(new Person { Name = string.Empty, Age = 200 }));
        }

        [Fact]
        public void Attributes_TakeTheirFallbackWithoutResourceManager()
        {
            UninitializedResourceManager.Reset();
            // With no instance, each attribute is expected to return the fallback text given in
            // its declaration on Person.
            Assert.Equal("Name (fallback)", Property("Name").DisplayName);
            Assert.Equal("Details (fallback)", Property("Age").Category);
            Assert.Equal(new[] { "Name required (fallback)", "Age out of range (fallback)" }, Validate(new Person { Name = string.Empty, Age = 200 }));
        }
    }
}
