/*
 * reslang.js: the runtime's messages by project language ('ja', 'en'; others fall back to 'en').
 * new RGPRes(lang).strings.NAME
 */
function RGPRes(lang) {
    this.lang = RGPRes.table[lang] ? lang : 'en';
    this.strings = RGPRes.table[this.lang];
}

RGPRes.table = {
    en: {
        ERR_BROWSER_NOTSUPPORT: 'This browser is not supported. Please use another browser.',
        ERR_READ: 'Read error: the device values could not be read.',
        ERR_WRITE: 'Write error: the value could not be written.',
        ERR_RANGE: 'The value is out of range.',
        ERR_NUMBER: 'Please enter a number.',
        TXT_INPUT: 'Input value',
        TXT_OK: 'OK',
        TXT_CANCEL: 'Cancel'
    },
    ja: {
        ERR_BROWSER_NOTSUPPORT: 'このブラウザには対応していません。他のブラウザをご使用ください。',
        ERR_READ: '読込みエラー：デバイスの値を読み込めません。',
        ERR_WRITE: '書込みエラー：値を書き込めません。',
        ERR_RANGE: '入力値が範囲外です。',
        ERR_NUMBER: '数値を入力してください。',
        TXT_INPUT: '入力値',
        TXT_OK: 'OK',
        TXT_CANCEL: 'キャンセル'
    }
};
