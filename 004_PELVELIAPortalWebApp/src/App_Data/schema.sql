-- PELVELIA schema and the data a new portal starts with.

CREATE TABLE Role (
  Id serial PRIMARY KEY,
  Name varchar(50) NOT NULL UNIQUE,
  Description varchar(255)
);

CREATE TABLE Language (
  Culture varchar(10) PRIMARY KEY,
  Description varchar(100) NOT NULL
);

CREATE TABLE Template (
  Id serial PRIMARY KEY,
  Name varchar(100) NOT NULL,
  Description varchar(255),
  Path varchar(255) NOT NULL,
  ControlName varchar(100) NOT NULL,
  CSS varchar(100)
);

CREATE TABLE ModuleType (
  Id serial PRIMARY KEY,
  Name varchar(100) NOT NULL,
  Description varchar(255),
  ClassName varchar(255) NOT NULL,
  ControllerName varchar(100) NOT NULL,
  ViewName varchar(100) NOT NULL
);

CREATE TABLE ModuleProperty (
  Id serial PRIMARY KEY,
  ModuleTypeId int NOT NULL REFERENCES ModuleType,
  Name varchar(100) NOT NULL,
  DataType varchar(255) NOT NULL,
  IsRequired boolean NOT NULL DEFAULT false
);

CREATE TABLE PortalSite (
  Id serial PRIMARY KEY,
  Name varchar(100) NOT NULL,
  Description varchar(255),
  DefaultLanguage varchar(10) REFERENCES Language,
  Url varchar(255) NOT NULL,
  WebmasterMail varchar(255),
  DefaultTemplateId int REFERENCES Template,
  MetaKeywords varchar(255),
  MetaDescription varchar(255),
  CreatedById int,
  CreatedOn timestamp,
  ModifiedById int,
  ModifiedOn timestamp
);

CREATE TABLE SiteLicense (
  Id serial PRIMARY KEY,
  PortalSiteId int NOT NULL REFERENCES PortalSite,
  ModuleTypeId int NOT NULL REFERENCES ModuleType,
  Licensed boolean NOT NULL
);

CREATE TABLE PortalUser (
  Id serial PRIMARY KEY,
  UserName varchar(50) NOT NULL UNIQUE,
  Password varchar(100) NOT NULL,
  Firstname varchar(100),
  Lastname varchar(100),
  EMail varchar(255),
  IsActive boolean NOT NULL,
  PortalSiteId int REFERENCES PortalSite,
  LastLoginOn timestamp,
  LastLoginIp varchar(50)
);

CREATE TABLE PortalUserRole (
  PortalUserId int NOT NULL REFERENCES PortalUser,
  RoleId int NOT NULL REFERENCES Role,
  PRIMARY KEY (PortalUserId, RoleId)
);

CREATE TABLE PortalPage (
  Id serial PRIMARY KEY,
  Name varchar(100) NOT NULL,
  Language varchar(10) NOT NULL REFERENCES Language,
  FriendlyURL varchar(255) NOT NULL,
  ShowInNavigation boolean NOT NULL,
  TemplateId int NOT NULL REFERENCES Template,
  PortalSiteId int NOT NULL REFERENCES PortalSite,
  ParentId int REFERENCES PortalPage
);

CREATE TABLE PortalPagePermission (
  Id serial PRIMARY KEY,
  PortalPageId int NOT NULL REFERENCES PortalPage,
  RoleId int NOT NULL REFERENCES Role,
  ViewAllowed boolean NOT NULL,
  EditAllowed boolean NOT NULL
);

CREATE TABLE Section (
  Id serial PRIMARY KEY,
  Name varchar(100) NOT NULL,
  PortalPageId int NOT NULL REFERENCES PortalPage,
  Placeholder varchar(100) NOT NULL,
  Position int NOT NULL,
  ModuleTypeId int NOT NULL REFERENCES ModuleType,
  ShowName boolean NOT NULL DEFAULT true
);

CREATE TABLE SectionPermission (
  Id serial PRIMARY KEY,
  SectionId int NOT NULL REFERENCES Section ON DELETE CASCADE,
  RoleId int NOT NULL REFERENCES Role,
  ViewAllowed boolean NOT NULL,
  EditAllowed boolean NOT NULL
);

CREATE TABLE SectionModulePropertyValue (
  Id serial PRIMARY KEY,
  SectionId int NOT NULL REFERENCES Section ON DELETE CASCADE,
  ModulePropertyId int NOT NULL REFERENCES ModuleProperty,
  Value varchar(255)
);

CREATE TABLE ArticleCategory (
  Id serial PRIMARY KEY,
  Name varchar(100) NOT NULL,
  Description varchar(255),
  Syndicate boolean NOT NULL
);

CREATE TABLE Article (
  Id serial PRIMARY KEY,
  SectionId int NOT NULL REFERENCES Section ON DELETE CASCADE,
  Title varchar(255) NOT NULL,
  Summary text,
  Content text,
  ValidFrom timestamp NOT NULL,
  ValidTill timestamp,
  Syndicate boolean NOT NULL,
  ArticleCategoryId int REFERENCES ArticleCategory,
  CreatedOn timestamp,
  ModifiedOn timestamp,
  CreatedByUserId int REFERENCES PortalUser,
  ModifiedByUserId int REFERENCES PortalUser
);

CREATE TABLE Contact (
  Id serial PRIMARY KEY,
  SectionId int NOT NULL REFERENCES Section ON DELETE CASCADE,
  Title varchar(50),
  Name varchar(100),
  EMail varchar(255),
  PhoneNumber varchar(50),
  Subject varchar(255),
  Message text,
  Moment timestamp NOT NULL
);

INSERT INTO Role (Name, Description) VALUES
  ('Anonymous', 'Every visitor'),
  ('Registered', 'Logged-in users'),
  ('Editors', 'Edit content'),
  ('SiteAdministrator', 'Administers one site'),
  ('Administrator', 'Administers all sites');

INSERT INTO Language (Culture, Description) VALUES ('en-US', 'English'), ('de-DE', 'Deutsch');

INSERT INTO Template (Name, Description, Path, ControlName, CSS)
  VALUES ('Default', 'Two columns', '~/Templates/Default/', 'Default.ascx', 'Default.css');

INSERT INTO ModuleType (Name, Description, ClassName, ControllerName, ViewName) VALUES
  ('Articles', 'Articles and their feed',
   'PELVELIA.Portal.Web.App.Modules.Articles.ArticleModule, PELVELIA.Portal.Web.App', 'Articles', 'ArticleList'),
  ('ContactUs', 'Contact form mailed to the webmaster',
   'PELVELIA.Portal.Web.App.Modules.ContactUs.ContactUsModule, PELVELIA.Portal.Web.App', 'ContactUs', 'ContactUsForm');

INSERT INTO ModuleProperty (ModuleTypeId, Name, DataType, IsRequired) VALUES
  (1, 'SortBy', 'PELVELIA.Portal.Web.App.Modules.Articles.SortBy, PELVELIA.Portal.Web.App', false),
  (1, 'SortDirection', 'System.Web.UI.WebControls.SortDirection, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a', false),
  (1, 'MaxNumberOfArticles', 'System.Int32', false);

INSERT INTO PortalSite (Name, Description, DefaultLanguage, Url, WebmasterMail, DefaultTemplateId, MetaKeywords, MetaDescription)
  VALUES ('PELVELIA', 'The first site', 'en-US', '127.0.0.1', 'webmaster@pelvelia.local', 1, 'portal', 'A PELVELIA portal');

INSERT INTO SiteLicense (PortalSiteId, ModuleTypeId, Licensed) VALUES (1, 1, true), (1, 2, true);

INSERT INTO PortalUser (UserName, Password, Firstname, Lastname, EMail, IsActive, PortalSiteId)
  VALUES ('admin', 'admin', 'Site', 'Administrator', 'admin@pelvelia.local', true, 1);

INSERT INTO PortalUserRole (PortalUserId, RoleId) VALUES (1, 2), (1, 5);

INSERT INTO PortalPage (Name, Language, FriendlyURL, ShowInNavigation, TemplateId, PortalSiteId, ParentId) VALUES
  ('Home', 'en-US', 'home', true, 1, 1, NULL),
  ('About', 'en-US', 'about', true, 1, 1, 1),
  ('Members', 'en-US', 'members', true, 1, 1, 1);

-- Home and About are public; Members only for registered users.
INSERT INTO PortalPagePermission (PortalPageId, RoleId, ViewAllowed, EditAllowed) VALUES
  (1, 1, true, false), (1, 5, true, true),
  (2, 1, true, false), (2, 5, true, true),
  (3, 2, true, false), (3, 5, true, true);

INSERT INTO Section (Name, PortalPageId, Placeholder, Position, ModuleTypeId, ShowName) VALUES
  ('News', 1, 'main', 0, 1, true),
  ('Contact us', 1, 'side', 0, 2, true),
  ('Editorial notes', 1, 'main', 1, 1, true);

-- The editorial notes are shown to administrators only.
INSERT INTO SectionPermission (SectionId, RoleId, ViewAllowed, EditAllowed) VALUES
  (1, 1, true, false), (1, 5, true, true),
  (2, 1, true, false), (2, 5, true, true),
  (3, 5, true, true);

INSERT INTO SectionModulePropertyValue (SectionId, ModulePropertyId, Value) VALUES
  (1, 1, 'ValidFrom'), (1, 2, 'Descending'), (1, 3, '10');

INSERT INTO ArticleCategory (Name, Description, Syndicate) VALUES ('General', 'General news', true);

INSERT INTO Article (SectionId, Title, Summary, Content, ValidFrom, Syndicate, ArticleCategoryId, CreatedOn, ModifiedOn, CreatedByUserId, ModifiedByUserId)
  VALUES (1, 'Welcome', 'The portal is up.', '<p>Welcome to PELVELIA.</p>', '2026-01-01', true, 1, '2026-01-01', '2026-01-01', 1, 1);
