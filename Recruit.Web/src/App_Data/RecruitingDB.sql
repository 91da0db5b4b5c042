-- RecruitingDB: the four tables as the LINQ to SQL mappings in this web app declare them.
CREATE TABLE [dbo].[JobPosting] (
    [PostingID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Location] NVARCHAR(50) NOT NULL,
    [Description] NVARCHAR(MAX) NOT NULL,
    [JobTitle] NVARCHAR(100) NOT NULL,
    [Requirements] NVARCHAR(MAX) NOT NULL,
    [Qualifications] NVARCHAR(MAX) NOT NULL,
    [NeedsResume] BIT NOT NULL,
    [NeedsCV] BIT NOT NULL,
    [NeedsOverview] BIT NOT NULL,
    [IsActive] BIT NOT NULL
);
GO
CREATE TABLE [dbo].[Applicant] (
    [ApplicantID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FirstName] NVARCHAR(50) NOT NULL,
    [LastName] NVARCHAR(50) NOT NULL,
    [PhoneNumber] NVARCHAR(20) NOT NULL,
    [Email] NVARCHAR(50) NOT NULL,
    [LinkedIn] NVARCHAR(100) NULL,
    [Website] NVARCHAR(100) NULL,
    [PostingID] INT NOT NULL,
    [Status] NVARCHAR(50) NOT NULL,
    [Resume] NVARCHAR(100) NULL,
    [CoverLetter] NVARCHAR(100) NULL,
    [OverviewProject] NVARCHAR(100) NULL,
    [ProjectRating] NVARCHAR(20) NULL,
    [Notes] NVARCHAR(MAX) NULL,
    [Source] NVARCHAR(50) NULL,
    [ApplicationDate] DATETIME NOT NULL
);
GO
CREATE TABLE [dbo].[Interview] (
    [InterviewID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Subject] NVARCHAR(100) NULL,
    [Body] NVARCHAR(500) NULL,
    [Start] DATETIME NOT NULL,
    [End] DATETIME NOT NULL,
    [IsAllDayEvent] BIT NOT NULL,
    [Location] NVARCHAR(200) NULL,
    [URL] NVARCHAR(200) NULL,
    [Type] INT NOT NULL,
    [RecurrencePattern] VARCHAR(100) NULL,
    [TimeZoneString] VARCHAR(100) NULL,
    [ExceptionAppointments] NVARCHAR(4000) NULL,
    [ApplicantID] INT NOT NULL,
    [PostingID] INT NOT NULL,
    [Importance] NVARCHAR(20) NULL
);
GO
CREATE TABLE [dbo].[ActionHistory] (
    [ActionID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ApplicantID] INT NULL,
    [PostingID] INT NULL,
    [InterviewID] INT NULL,
    [Description] NVARCHAR(200) NOT NULL,
    [TimeStamp] DATETIME NOT NULL
);
GO
