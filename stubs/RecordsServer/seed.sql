-- Stand-in for the records server: reference data loaded into an empty store on first run.
-- ROM catalogue (procedures, tests, their order, guidelines and normal values), the activity codes
-- of the activity log, and the settings a clinic has until it saves its own.

INSERT INTO rom_p_d (procedureID, procedureName, procedureDescription) VALUES
 (1, 'Cervical Spine', 'Range of motion of the neck'),
 (2, 'Lumbar Spine', 'Range of motion of the lower back');

-- a_Axis and b_Axis: the axis of the two-axis ROM device (0 or 1) that part 1 and part 2 read.
INSERT INTO rom_t_d (testID, testName, testDescription, testAbv, a_Axis, b_Axis,
 neutralName, neutralText, neutralImgURL, neutralAudioURL,
 part1Name, part1Text, part1ImgURL, part1AudioURL,
 part2Name, part2Text, part2ImgURL, part2AudioURL, chartImgURL) VALUES
 (1, 'Cervical Flexion/Extension', 'Forward and backward bending of the neck', 'CFE', 0, 0,
  'Neutral', 'Sit upright and look straight ahead.', 'cervical_neutral.png', 'neutral.wav',
  'Flexion', 'Bend the head forward as far as is comfortable.', 'cfe_part1.png', 'part1.wav',
  'Extension', 'Tilt the head back as far as is comfortable.', 'cfe_part2.png', 'part2.wav', 'cervical_chart.png'),
 (2, 'Cervical Lateral Flexion', 'Sideways bending of the neck', 'CLF', 1, 1,
  'Neutral', 'Sit upright and look straight ahead.', 'cervical_neutral.png', 'neutral.wav',
  'Left', 'Bend the head towards the left shoulder.', 'clf_part1.png', 'part1.wav',
  'Right', 'Bend the head towards the right shoulder.', 'clf_part2.png', 'part2.wav', 'cervical_chart.png'),
 (3, 'Cervical Rotation', 'Turning of the head', 'CR', 1, 1,
  'Neutral', 'Lie on the back and look straight up.', 'cervical_neutral.png', 'neutral.wav',
  'Left', 'Turn the head to the left.', 'cr_part1.png', 'part1.wav',
  'Right', 'Turn the head to the right.', 'cr_part2.png', 'part2.wav', 'cervical_chart.png'),
 (4, 'Lumbar Flexion/Extension', 'Forward and backward bending of the trunk', 'LFE', 0, 0,
  'Neutral', 'Stand upright with the arms at the sides.', 'lumbar_neutral.png', 'neutral.wav',
  'Flexion', 'Bend forward as far as is comfortable.', 'lfe_part1.png', 'part1.wav',
  'Extension', 'Bend backward as far as is comfortable.', 'lfe_part2.png', 'part2.wav', 'lumbar_chart.png'),
 (5, 'Lumbar Lateral Flexion', 'Sideways bending of the trunk', 'LLF', 1, 1,
  'Neutral', 'Stand upright with the arms at the sides.', 'lumbar_neutral.png', 'neutral.wav',
  'Left', 'Slide the left hand down the left leg.', 'llf_part1.png', 'part1.wav',
  'Right', 'Slide the right hand down the right leg.', 'llf_part2.png', 'part2.wav', 'lumbar_chart.png');

INSERT INTO rom_p_t (procedureID, testID, orderNo) VALUES
 (1, 1, 0), (1, 2, 1), (1, 3, 2),
 (2, 4, 0), (2, 5, 1);

INSERT INTO rom_g (guidelineID, guidelineName, details) VALUES
 (1, 'Standard', 'Normal adult ranges'),
 (2, 'Conservative', 'Reduced ranges for older patients');

INSERT INTO rom_t_n (testID, guidelineID, part1, part2) VALUES
 (1, 1, 50, 60), (2, 1, 45, 45), (3, 1, 80, 80), (4, 1, 60, 25), (5, 1, 25, 25),
 (1, 2, 40, 50), (2, 2, 35, 35), (3, 2, 70, 70), (4, 2, 50, 20), (5, 2, 20, 20);

INSERT INTO activity_codes (activity_codeID, description) VALUES
 (1, 'Log in'),
 (2, 'Add patient'),
 (3, 'Update patient'),
 (4, 'Delete patient'),
 (5, 'Restore patient'),
 (6, 'Import patient'),
 (7, 'Save scan'),
 (8, 'Delete scan'),
 (9, 'Restore scan'),
 (10, 'Move scan'),
 (11, 'Share patient'),
 (12, 'Unshare patient'),
 (13, 'Portal registration'),
 (14, 'Add user'),
 (15, 'Delete user'),
 (16, 'Rename user'),
 (17, 'Reset user password'),
 (18, 'Change own password');

-- GetSettings names with the values the program itself falls back to (see its registry defaults).
INSERT INTO setting_defaults (name, value) VALUES
 ('colorPattern', 16711680), ('colorPre', 16776960), ('colorPreWhenPost', 1015808),
 ('colorPost', 65280), ('colorComposite', 16744448), ('colorNormal', 15728880),
 ('colorPatternPrint', 16711680), ('colorPrePrint', 16776960), ('colorPreWhenPostPrint', 1015808),
 ('colorPostPrint', 65280), ('colorCompositePrint', 16744448), ('colorNormalPrint', 15728880),
 ('colorOverlay0', 16776960), ('colorOverlay1', 32896), ('colorOverlay2', 65535), ('colorOverlay3', 65280),
 ('colorOverlay4', 16711935), ('colorOverlay5', 16744448), ('colorOverlay6', 8421631), ('colorOverlay7', 255),
 ('colorOverlay8', 16711808), ('colorOverlay9', 8421376),
 ('colorOverlay0Print', 16776960), ('colorOverlay1Print', 32896), ('colorOverlay2Print', 65535), ('colorOverlay3Print', 65280),
 ('colorOverlay4Print', 16711935), ('colorOverlay5Print', 16744448), ('colorOverlay6Print', 8421631), ('colorOverlay7Print', 255),
 ('colorOverlay8Print', 16711808), ('colorOverlay9Print', 8421376),
 ('recoupSuites', 0), ('recoupInitials', 0), ('recoupIDs', 0),
 ('recoupTime1', 15), ('recoupTime2', 20), ('recoupTime3', 30), ('recoupTime4', 45), ('recoupCheckInterval', 60),
 ('lineGraphWidth', 3), ('lineGraphWidthPrint', 10), ('piercePattern', 0), ('dTLines', 0), ('scansToShow', 10),
 ('colorDeltaDTCold0', 255), ('colorDeltaDTCold1', 255), ('colorDeltaDTCold2', 255), ('colorDeltaDTCold3', 255), ('colorDeltaDTCold4', 255),
 ('colorDeltaDTHot0', 16711680), ('colorDeltaDTHot1', 16711680), ('colorDeltaDTHot2', 16711680), ('colorDeltaDTHot3', 16711680), ('colorDeltaDTHot4', 16711680),
 ('levelDeltaDTCold1', 0.2), ('levelDeltaDTCold2', 0.4), ('levelDeltaDTCold3', 0.6), ('levelDeltaDTCold4', 0.8),
 ('levelDeltaDTHot1', 0.2), ('levelDeltaDTHot2', 0.4), ('levelDeltaDTHot3', 0.6), ('levelDeltaDTHot4', 0.8),
 ('deltaDT', 0), ('deltaDTLines', 1),
 ('colorBarGraphDeltaNormal', 65280), ('colorBarGraphDeltaMild', 16776960), ('colorBarGraphDeltaModerate', 16744448),
 ('colorBarGraphDeltaSevere', 16711680), ('colorBarGraphDT', 255),
 ('show00Bars', 0), ('saveMode', 0), ('colorBreakLines', 16777215), ('sound', 1),
 ('wordBarGraphNormal', 'Normal'), ('wordBarGraphMild', 'Mild'), ('wordBarGraphModerate', 'Moderate'),
 ('wordBarGraphSevere', 'Severe'), ('wordBarGraphDelta', 'DELTA'), ('wordBarGraphDT', 'DT'),
 ('centerBarGraph', 1), ('englishUnits', 0), ('scanNCM', 1), ('scanChart', 1), ('scanSideBySide', 0),
 ('doubleEscape', 0), ('firstNameSearch', 0), ('recoupSortColumn', ''), ('recoupSortOrder', 0),
 ('distanceOnScan', 0), ('clipOnOverlay', 1), ('youngBloodArea', 0), ('scanStats', 0), ('showStats', 1),
 ('relative1', 0.01), ('relative0', 0.1), ('NCMPeakHold', 0), ('NCMTones', 0),
 ('emailDefault', 0), ('emailServer', ''), ('emailUserName', ''), ('emailPassword', ''), ('emailSubject', ''),
 ('emailBody', ''), ('emailPort', 0), ('autoFossa', 0), ('highlightLow', 33), ('highlightHigh', 35),
 ('dtMin', 30), ('dtMax', 38), ('homeScreenView', 0), ('homeScreenColumns', 5), ('homeScreenRows', 2),
 ('printHistoryColumns', 5), ('printHistoryRows', 2);
